/*
 * A role editing form listing as tasks the values of the public static fields of Consts whose
 * names start with TASKCODE_, each ticked when the role already has it. Submit stores the name and
 * the ticked values joined by commas, then creates or updates the role.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Framework.Model;
using Light.Utility;
using GARNELIO.Common;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 角色编辑：the name and the task codes of GARNELIO.Common.Consts the role grants.
    /// </summary>
    public class RoleEdit : EditForm
    {
        private readonly IRoleComponent component = ServerApplication.ComponentFactory.Create<IRoleComponent>();
        private readonly Role role;
        private readonly TextBox txtName;
        private readonly CheckedListBox lstTasks;

        public RoleEdit() : this(new Role())
        {
            Text = "新增角色";
        }

        public RoleEdit(int id) : this(ServerApplication.ComponentFactory.Create<IRoleComponent>().Get(id))
        {
            Text = "编辑角色";
        }

        private RoleEdit(Role role)
        {
            this.role = role;
            txtName = AddField("角色名", new TextBox { Text = role.Name });
            lstTasks = AddField("权限", new CheckedListBox { Height = 200, CheckOnClick = true });
            // GetValue(null) reads a static field; each value must be a string, since HasTask and
            // Submit cast it.
            foreach (var task in typeof(Consts).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.Name.StartsWith("TASKCODE_")))
                lstTasks.Items.Add(task.GetValue(null), role.HasTask((string)task.GetValue(null)));
        }

        protected override OperateResult Submit()
        {
            role.Name = txtName.Text.Trim();
            // Ticked values join in list order: A and B give "A,B"; none ticked gives an empty
            // string.
            role.Tasks = string.Join(",", lstTasks.CheckedItems.Cast<string>());
            // IsNew decides between creating a new role and updating the stored one.
            return role.IsNew ? component.Create(role) : component.Update(role);
        }
    }
}
