/*
 * A dialog for adding or editing one user. The constructors supply a new User or one fetched by
 * id. The private constructor fills the name, phone and super-user fields from it and lists the
 * roles whose Organization equals ServerApplication.Organization, ticking those the user already
 * has. The password button writes straight onto the user object when its dialog returns OK. Submit
 * later copies the other fields and the ticked roles onto that same object before creating or
 * updating it.
 */
using System.Linq;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Framework.Model;
using Light.Utility;
using NHibernate.Criterion;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 用户编辑：name, phone, roles, and the password set through UserPwdEditor.
    /// </summary>
    public class UserEdit : EditForm
    {
        private readonly IUserComponent component = ServerApplication.ComponentFactory.Create<IUserComponent>();
        private readonly User user;
        private readonly TextBox txtName, txtPhone;
        private readonly CheckBox chkSuper;
        private readonly CheckedListBox lstRoles;

        public UserEdit() : this(new User()) { }

        public UserEdit(int id) : this(ServerApplication.ComponentFactory.Create<IUserComponent>().Get(id))
        {
            Text = "编辑用户";
        }

        private UserEdit(User user)
        {
            this.user = user;
            txtName = AddField("用户名", new TextBox { Text = user.Name });
            txtPhone = AddField("电话", new TextBox { Text = user.Phone });
            chkSuper = AddField("超级用户", new CheckBox { Checked = user.IsSuper });
            lstRoles = AddField("角色", new CheckedListBox { DisplayMember = "Name", Height = 100, CheckOnClick = true });
            // Roles are added as objects rather than strings. The list shows each one through
            // DisplayMember "Name", and Submit can cast the checked items back to Role.
            foreach (var role in EntityMediator<Role>.FindAll(Restrictions.Eq("Organization", ServerApplication.Organization)))
                lstRoles.Items.Add(role, user.HasRole(role));
            var btnPassword = AddField("登录密码", new Button { Text = "设置密码..." });
            btnPassword.Click += (s, e) =>
            {
                // The editor is disposed once its dialog closes. Any result other than OK leaves
                // Password as it was.
                using (var editor = new UserPwdEditor())
                    if (editor.ShowDialog(this) == DialogResult.OK)
                        user.Password = editor.Password;
            };
        }

        protected override OperateResult Submit()
        {
            user.Name = txtName.Text.Trim();
            user.Phone = txtPhone.Text.Trim();
            user.IsSuper = chkSuper.Checked;
            // The role list is replaced by a new list built from the ticked items only. Any role
            // the user held that was not among the listed ones is not carried over.
            user.RoleList = lstRoles.CheckedItems.Cast<Role>().ToList();
            return user.IsNew ? component.Create(user) : component.Update(user);
        }
    }
}
