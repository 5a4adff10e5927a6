/*
 * Role list page; its layout and disposal live in the Roles designer part. It opens RoleEdit to
 * create a role or, given an id, to edit one, and it takes its data from a role component
 * requested from the component factory on each read of IComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Light.Framework;
using Light.Framework.Contract;
using Light.Framework.Castle;

namespace GARNELIO.Winform.Page
{
    public partial class Roles : BaseListPage
    {
        public Roles()
        {
            InitializeComponent();
            InitializeDatas();
        }

        #region Override Functions

        public override Form GetEditForm(int id)
        {
            return new RoleEdit(id);
        }

        public override Form GetCreateForm()
        {
            return new RoleEdit();
        }

        #endregion

        public override event EventHandler AfterOpenedPage;

        public override event EventHandler AfterClosedPage;

        #region Override Properties

        public override Light.Framework.Contract.IComponent IComponent
        {
            get { return ServerApplication.ComponentFactory.Create<IRoleComponent>(); }
        }

        #endregion
    }
}
