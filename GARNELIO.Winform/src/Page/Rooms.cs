/*
 * List page for room records built on BaseListPage: it supplies the room component for data,
 * RoomEdit for create and edit, and enables Import on top of the base toolbar state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Light.Framework.Contract;
using Light.Framework.Castle;
using Light.Utility;
using GARNELIO.Common.Contract;

namespace GARNELIO.Winform.Page
{
    public partial class Rooms : BaseListPage
    {
        public Rooms()
        {
            InitializeComponent();
            // Runs after the designer controls have been created.
            InitializeDatas();
        }
        /// <summary>
        /// The base state is applied first, so Import is this page's only difference from it.
        /// </summary>
        public override void SetFuncBtnState()
        {
            base.SetFuncBtnState();
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Import, true);
        }
        public override Form GetCreateForm()
        {
            return new RoomEdit();
        }
        public override Form GetEditForm(int id)
        {
            return new RoomEdit(id);
        }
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
                return ServerApplication.ComponentFactory.Create<IRoomComponent>();
            }
        }
        #endregion
    }
}
