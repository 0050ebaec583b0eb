/*
 * Row shape for the place-material report queries; each query selects columns for only some of
 * these properties.
 */
using System.ComponentModel.DataAnnotations;
namespace evteRia.Report.PlaceMaterial.Helper {
    public class PlaceMaterialHelper {
        public string typename { get;set;}
        public int quantity { get; set; }
        public int emptyplace { get; set; }
        public int fullplace { get; set; }
        public int lockplace { get; set; }
    }   
}
