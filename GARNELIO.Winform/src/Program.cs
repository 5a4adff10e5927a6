/*
 * Starts the desktop program. Visual styles are set before any window is created. The server
 * application is then started with the assembly that holds Room, and Seed fills an empty database.
 * The main form opens only after the login dialog returns OK; any other result ends Main.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Model;
using Light.Utility.Security;
using NHibernate.Criterion;
using GARNELIO.Common;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;

namespace GARNELIO.Winform
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ServerApplication.Start(typeof(Room).Assembly);
            Seed();
            using (var login = new FrmLogin())
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// An empty database gets one organization, its super user Consts.DEFAULT_USERNAME with
        /// Consts.DEFAULT_PASSWORD, and the default receipt print template (Data/receipt.xml).
        /// </summary>
        public static void Seed()
        {
            // Any organization at all counts as seeded, since the SQL condition 1=1 matches every
            // row. Seeding therefore happens only while the organization table is empty.
            if (EntityMediator<Organization>.Count(Expression.Sql("1=1")) > 0)
                return;
            var organization = new Organization { Name = "GARNELIO" };
            organization.Create();
            // The stored password is the default passed through Base64StringCryptor.Encrypt, not
            // the text as typed.
            var user = new User { Name = Consts.DEFAULT_USERNAME, Password = Base64StringCryptor.Encrypt(Consts.DEFAULT_PASSWORD), IsSuper = true, Organization = organization };
            user.Create();
            // User is set only around the template creation, so the component sees the new super
            // user as the current user during that call. It is cleared again before the login
            // dialog opens.
            ServerApplication.User = user;
            // File.ReadAllText throws if Data/receipt.xml is not beside the executable, and at
            // that point the organization and user are already created.
            ServerApplication.ComponentFactory.Create<ITemplateComponent>().Create(new Template
            {
                Name = "房租单",
                UseAt = TemplateUseAt.ReceiptBill,
                IsDefault = true,
                Content = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "receipt.xml"))
            });
            ServerApplication.User = null;
        }
    }
}
