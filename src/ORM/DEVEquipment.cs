/*
 * Entity Framework entity for one row of the DEVEquipment table. It holds an equipment's
 * identifiers, its server and local address and port, its area, status and display name, and links
 * to its DEVEquipmentType through typeid.
 */
namespace evteRia.ORM
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("DEVEquipment")]
    public class DEVEquipment
    {
        public int id { get; set; }

        [Required]
        [StringLength(50)]
        public string equipid { get; set; }

        [StringLength(50)]
        public string equipname { get; set; }

        [StringLength(50)]
        public string serverip { get; set; }

        [StringLength(50)]
        public string serverport { get; set; }

        [StringLength(50)]
        public string localip { get; set; }

        [StringLength(50)]
        public string localport { get; set; }

        public int typeid { get; set; }

        [StringLength(50)]
        public string area { get; set; }

        public int status { get; set; }

        [StringLength(50)]
        public string displayname { get; set; }
    
        /// <summary>
        /// Navigation to the type named by typeid. DbModelCore makes this link required, so typeid
        /// must match an existing DEVEquipmentType.
        /// </summary>
        public virtual DEVEquipmentType DEVEquipmentType { get; set; }
    }
}
