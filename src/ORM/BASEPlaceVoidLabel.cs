/*
 * Maps BASEPlaceVoidLabel rows, each holding a place id, voidlabel and type values, and
 * non-nullable create and update times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("BASEPlaceVoidLabel")]
    public class BASEPlaceVoidLabel
    {
        public int id { set; get; }
        public int placeid { set; get; }
        public int voidlabel { set; get; }
        public int type { set; get; }
        public DateTime createtime { set; get; }
        public DateTime updatetime { set; get; }

        /// <summary>
        /// Being virtual lets EF load the related place lazily when proxies are enabled.
        /// </summary>
        public virtual BASEPlace BASEPlace { set; get; }
    }
}
