/*
 * Maps storage places and their material assignments. BASEPlace describes one place with grid
 * indices (row, col, layer), decimal size and weight limit, integer positions and integer status
 * flags. It also holds a BASEPlaceVoidLabel collection that the constructor starts empty.
 * BASEPlaceMaterial pairs a placeid with a materialid as plain integers and carries optional
 * creation and update times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    /// <summary>
    /// BASE_Place
    /// </summary>
    [Table("BASEPlace")]
    public class BASEPlace
    {
        public BASEPlace()
        {
            this.BASEPlaceVoidLabels = new HashSet<BASEPlaceVoidLabel>();
        }

        public int id { get; set; }

        [Required()]
        [StringLength(50)]
        public string code { get; set; }

        public int typeid { get; set; }

        public int row { get; set; }

        public int col { get; set; }

        public int layer { get; set; }

        public decimal width { get; set; }

        public decimal length { get; set; }

        public decimal height { get; set; }

        public decimal maxweight { get; set; }

        public int heightlevel { get; set; }

        public int posx { get; set; }

        public int posy { get; set; }

        public int posz { get; set; }

        public int status { get; set; }

        /// <summary>
        /// islock and isexecute are ints rather than bools, so any integer value can be stored in
        /// them.
        /// </summary>
        public int islock { get; set; }
        public int isexecute { get; set; }

        public virtual ICollection<BASEPlaceVoidLabel> BASEPlaceVoidLabels { get; set; }
    }
	
	
	[Table("BASEPlaceMaterial")]
    public class BASEPlaceMaterial
    {
        public int id { get; set; }

        public int placeid { get; set; }

        public int materialid { get; set; }

        /// <summary>
        /// Both timestamps are nullable, so a row can exist with neither one set.
        /// </summary>
        public DateTime? createtime { get; set; }

        public DateTime? updatetime { get; set; }
    }

}
