/*
 * Runs one pass through the library against a local database. If wms.db is missing beside the
 * program, it first runs DbModelCore.sql through a DbModelCore context. It then saves a role, a
 * user holding that role, a material type, a material and a place, links the material to the place
 * by their codes, and prints stock figures. Each service call returns a message through out msg,
 * and Report prints it only when it is not empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using evteRia.BASE.Entity;
using evteRia.BASE.Service;
using evteRia.ORM;
using evteRia.RBAC.Entity;
using evteRia.RBAC.Service;

namespace evteRia.Example
{
    /// <summary>
    /// A caller of the library: a user with a role logs in, a material is put into a place, the stock is shown.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The schema script runs only when the database file is absent, so an existing wms.db
            // is reused as it is and later edits to DbModelCore.sql don't reach it.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "wms.db")))
            {
                using (var db = new DbModelCore())
                {
                    db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DbModelCore.sql")));
                }
            }
            // Time of day down to the millisecond: 14:05:09.123 gives "140509123", so runs at
            // different times build different usernames, material codes and place codes.
            var stamp = DateTime.Now.ToString("HHmmssfff");
            string msg;

            var roleId = RoleService.GetInstance().Save(new RoleEntity { RoleName = "operator", CreateTime = DateTime.Now, CreatePerson = "example" }, out msg);
            Report(msg);
            // The role is referenced only by its Id, taken from the value returned by the role
            // save above.
            var user = new UserEntity { Username = "user" + stamp, Password = "secret", Name = "Example User", WorkNo = "W001", Status = 1, Roles = new List<RoleEntity> { new RoleEntity { Id = roleId } } };
            UserService.GetInstance().Save(user, out msg);
            Report(msg);
            // Logs in with the same username and plain password that were saved just above.
            var login = UserService.GetInstance().Login(user.Username, "secret", out msg);
            Report(msg);
            if (login != null)
                Console.WriteLine("Logged in: " + login.Name + " (roles: " + login.DisplayRoleNames + ")");

            var typeId = MaterialTypeService.GetInstance().Save(new MaterialTypeEntity { Name = "steel plate" }, out msg);
            Report(msg);
            var materialCode = "M" + stamp;
            MaterialService.GetInstance().Save(new MaterialEntity { Code = materialCode, Name = "plate", Version = "00", Status = 1, TypeId = typeId }, out msg);
            Report(msg);
            var placeCode = "P" + stamp;
            PlaceService.GetInstance().Save(new PlaceEntity { Code = placeCode, TypeId = 4, Row = 1, Col = 1, Layer = 1 }, out msg);
            Report(msg);
            // Place and material are joined by their codes, not their Ids, so these must be the
            // codes built above.
            PlaceMaterialService.GetInstance().SaveInfo(placeCode, materialCode, out msg);
            Report(msg);

            Console.WriteLine("Places in stock: " + string.Join(", ", WareHouseService.GetInstance().GetItemInPlace()));
            foreach (var num in PlaceMaterialViewService.GetInstance().GetPlaceStatusNum(out msg))
                Console.WriteLine("Places empty: " + num.EmptyPlace + ", full: " + num.FullPlace + ", locked: " + num.LockPlace);
            Report(msg);
        }

        /// <summary>
        /// An empty or null message means there is nothing to show, so the line is skipped.
        /// </summary>
        private static void Report(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
                Console.WriteLine("Message: " + msg);
        }
    }
}
