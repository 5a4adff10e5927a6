/*
 * List page for user records built on BaseListPage: it supplies the user component for data and
 * UserEdit for both create and edit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Light.Framework.Contract;
using Light.Utility;
using Light.Framework.Castle;

namespace GARNELIO.Winform.Page
{
    public partial class Users : BaseListPage
    {
        public Users()
        {
            InitializeComponent();
            InitializeDatas();
        }
        #region override
        public override Form GetCreateForm()
        {
            // Only the create form gets its title set here; the edit form keeps whatever
            // UserEdit(id) sets.
            return new UserEdit() { Text = "新增用户" };
        }
        public override Form GetEditForm(int id)
        {
            return new UserEdit(id);
        }
        #endregion
        #region event
        public override event EventHandler AfterOpenedPage;
        public override event EventHandler AfterClosedPage;
        #endregion
        #region property
        public override Light.Framework.Contract.IComponent IComponent
        {
            get
            {
                // Each read asks the component factory again; nothing is cached here.
                return ServerApplication.ComponentFactory.Create<IUserComponent>();
            }
        }
        #endregion
    }
}
