using System;
using Light.Framework.Castle;
using Light.Framework.Model;
using GARNELIO.Common.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARNELIO.Tests
{
    /// <summary>
    /// Starts persistence and seeds once, as the program does, and signs in a user of an
    /// organization of the test's own, so tests do not see each other's rows.
    /// </summary>
    public static class TestDb
    {
        static TestDb()
        {
            ServerApplication.Start(typeof(Room).Assembly);
            Winform.Program.Seed();
        }

        /// <summary>
        /// Signs in the seeded super user.
        /// </summary>
        public static void LoginAsSuper()
        {
            Assert.True(Create<Light.Framework.Contract.IUserComponent>().Login(Common.Consts.DEFAULT_USERNAME, Common.Consts.DEFAULT_PASSWORD).IsSucced);
        }

        public static User NewLandlord()
        {
            var organization = new Organization { Name = Guid.NewGuid().ToString() };
            organization.Create();
            var user = new User { Name = Guid.NewGuid().ToString(), Organization = organization };
            user.Create();
            ServerApplication.User = user;
            return user;
        }

        public static T Create<T>()
        {
            return ServerApplication.ComponentFactory.Create<T>();
        }
    }
}
