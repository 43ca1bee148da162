namespace Manage.Web.Models
{
    /// <summary>A shared thing; its items say who it is shared with.</summary>
    public class Resource
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    public class ResourceItem
    {
        public int Id { get; set; }

        public int ResourceId { get; set; }

        /// <summary>User names, joined by ",".</summary>
        public string Users { get; set; }

        /// <summary>Role ids, joined by ","; RolesName holds their names.</summary>
        public string Roles { get; set; }

        public string RolesName { get; set; }

        /// <summary>Department ids, joined by ","; OrgsName holds their names.</summary>
        public string Orgs { get; set; }

        public string OrgsName { get; set; }

        public string Authoritys { get; set; }
    }

    /// <summary>A seeded user, role or department.</summary>
    public class NamedItem
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
