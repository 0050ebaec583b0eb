/*
 * Carries three place counts (empty, full and locked) with no column map, table name or ORM
 * conversion of its own.
 */
namespace evteRia.BASE.Entity
{
    public class PlaceStatusNumEntity
    {
        #region 字段定义     
        private int emptyPlace;

        private int fullPlace;

        private int lockPlace;
        /// <summary>
        /// Plain get and set; nothing here checks the three counts against each other.
        /// </summary>
        public int EmptyPlace
        {
            get { return this.emptyPlace; }
            set { emptyPlace = value; }

        }
        public int FullPlace
        {
            get { return this.fullPlace; }
            set { fullPlace = value; }

        }
        public int LockPlace
        {
            get { return this.lockPlace; }
            set { lockPlace = value; }

        }
        #endregion
    }
}
