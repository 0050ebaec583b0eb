/*
 * Maps each row of the database object named BASEEmptyPlaceView to an object through
 * data-annotation attributes: a key id, several 50-character text fields, optional position and
 * size values, and required integer status fields.
 */
namespace evteRia.ORM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("BASEEmptyPlaceView")]
    public class BASEEmptyPlaceView
    {
        /// <summary>
        /// The key value comes from the data itself; DatabaseGeneratedOption.None tells Entity
        /// Framework not to expect the database to generate it.
        /// </summary>
        [Key]
        [Column(Order=0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        [StringLength(50)]
        public string placetypename { get; set; }
        [StringLength(50)]
        public string placetyperemark { get; set; }
        [StringLength(50)]
        public string code { get; set; }
        public Nullable<int> typeid { get; set; }
        public Nullable<int> row { get; set; }
        public Nullable<int> col { get; set; }
        public Nullable<int> layer { get; set; }
        public Nullable<decimal> width { get; set; }
        public Nullable<decimal> length { get; set; }
        public Nullable<decimal> height { get; set; }
        public Nullable<decimal> maxweight { get; set; }
        public Nullable<int> heightlevel { get; set; }
        public Nullable<int> posx { get; set; }
        public Nullable<int> posy { get; set; }
        public Nullable<int> posz { get; set; }
        /// <summary>
        /// Not nullable, so on a new object it reads as 0, unlike the Nullable fields above, which
        /// stay null.
        /// </summary>
        public int status { get; set; }
        public int islock { get; set; }
        public int isexecute { get; set; }
        public Nullable<int> voidlabel { get; set; }
    }
}
