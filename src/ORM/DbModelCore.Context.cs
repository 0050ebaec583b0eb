/*
 * Entity Framework 6 context that exposes a DbSet for each table and view entity of the program.
 * When the model is first built, it configures what attributes cannot: one-to-many relationships
 * with required foreign keys, decimal precision and a non-Unicode column. All seven relationships
 * it configures turn cascade delete off, so a parent row cannot be removed until its children are.
 * Tables and views that share decimal columns are configured separately, because each entity type
 * is mapped on its own.
 */
namespace evteRia.ORM
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class DbModelCore : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework look up a connection string called DbModelCore in
        /// the application configuration and throw if none exists, instead of creating a database
        /// by convention.
        /// </summary>
        public DbModelCore()
            : base("name=DbModelCore")
        {
        }
    
        /// <summary>
        /// Called once, when the model for this context type is first built; the result is cached,
        /// so changes here affect every later context instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // A list owns many details, and each detail needs an inoutlistid. With cascade off,
            // deleting a list that still has details fails.
            modelBuilder.Entity<BASEInOutList>()
                .HasMany(e => e.BASEInOutListDetails)
                .WithRequired(e => e.BASEInOutList)
                .HasForeignKey(e => e.inoutlistid)
                .WillCascadeOnDelete(false);

            // HasPrecision(10, 2) maps cost to decimal(10,2): ten digits in all, two after the
            // point, so the largest value is 99999999.99.
            modelBuilder.Entity<BASEMaterial>()
                .Property(e => e.cost)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEMaterial>()
                .HasMany(e => e.BASEMaterialVoidLabels)
                .WithRequired(e => e.BASEMaterial)
                .HasForeignKey(e => e.materialid)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<BASEPlace>()
                .Property(e => e.width)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlace>()
                .Property(e => e.length)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlace>()
                .Property(e => e.height)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlace>()
                .Property(e => e.maxweight)
                .HasPrecision(10, 2);

            // Void labels of a place require a placeid and are not removed along with the place.
            modelBuilder.Entity<BASEPlace>()
                .HasMany(e => e.BASEPlaceVoidLabels)
                .WithRequired(e => e.BASEPlace)
                .HasForeignKey(e => e.placeid)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<CheckPlan>()
                .HasMany(e => e.CheckPlanMaterialPlaces)
                .WithRequired(e => e.CheckPlan)
                .HasForeignKey(e => e.planid)
                .WillCascadeOnDelete(false);

            // Ties DEVEquipment.typeid to DEVEquipmentType.id; a type still used by any equipment
            // cannot be deleted.
            modelBuilder.Entity<DEVEquipmentType>()
                .HasMany(e => e.DEVEquipments)
                .WithRequired(e => e.DEVEquipmentType)
                .HasForeignKey(e => e.typeid)
                .WillCascadeOnDelete(false);

            // Each RBACMacAuth row requires a macuserid pointing at an RBACMacUser.
            modelBuilder.Entity<RBACMacUser>()
                .HasMany(e => e.RBACMacAuths)
                .WithRequired(e => e.RBACMacUser)
                .HasForeignKey(e => e.macuserid)
                .WillCascadeOnDelete(false);

            // IsUnicode(false) stores rolename as a non-Unicode (varchar) column rather than
            // nvarchar.
            modelBuilder.Entity<RBACRole>()
                .Property(e => e.rolename)
                .IsUnicode(false);

            modelBuilder.Entity<RBACUser>()
                .HasMany(e => e.RBACRoleUsers)
                .WithRequired(e => e.RBACUser)
                .HasForeignKey(e => e.userid)
                .WillCascadeOnDelete(false);

            // Views carry the same decimal columns as their tables and need the same precision,
            // since configuration on BASEPlace does not carry over to BASEEmptyPlaceView.
            modelBuilder.Entity<BASEEmptyPlaceView>()
                .Property(e => e.width)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEEmptyPlaceView>()
                .Property(e => e.length)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEEmptyPlaceView>()
                .Property(e => e.height)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEEmptyPlaceView>()
                .Property(e => e.maxweight)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEMaterialView>()
                .Property(e => e.cost)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlaceView>()
                .Property(e => e.width)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlaceView>()
                .Property(e => e.length)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlaceView>()
                .Property(e => e.height)
                .HasPrecision(10, 2);

            modelBuilder.Entity<BASEPlaceView>()
                .Property(e => e.maxweight)
                .HasPrecision(10, 2);
        }
    
        /// <summary>
        /// Sets are virtual so a subclass or test double can replace them; DbContext fills each one
        /// when the context is constructed.
        /// </summary>
        public virtual DbSet<BASEInOutList> BASEInOutLists { get; set; }
        public virtual DbSet<BASEInOutListDetail> BASEInOutListDetails { get; set; }
        public virtual DbSet<BASEInputMaterial> BASEInputMaterials { get; set; }
        public virtual DbSet<BASEMaterial> BASEMaterials { get; set; }
        public virtual DbSet<BASEMaterialType> BASEMaterialTypes { get; set; }
        public virtual DbSet<BASEMaterialVoidLabel> BASEMaterialVoidLabels { get; set; }
        public virtual DbSet<BASEPlace> BASEPlaces { get; set; }
        public virtual DbSet<BASEPlaceMaterial> BASEPlaceMaterials { get; set; }
        public virtual DbSet<BASEPlaceType> BASEPlaceTypes { get; set; }
        public virtual DbSet<BASEPlaceVoidLabel> BASEPlaceVoidLabels { get; set; }
        public virtual DbSet<CheckPlan> CheckPlans { get; set; }
        public virtual DbSet<CheckPlanMaterialPlace> CheckPlanMaterialPlaces { get; set; }
        public virtual DbSet<DEVEquipment> DEVEquipments { get; set; }
        public virtual DbSet<DEVEquipmentType> DEVEquipmentTypes { get; set; }
        public virtual DbSet<RBACContent> RBACContents { get; set; }
        public virtual DbSet<RBACMacAuth> RBACMacAuths { get; set; }
        public virtual DbSet<RBACMacUser> RBACMacUsers { get; set; }
        public virtual DbSet<RBACRole> RBACRoles { get; set; }
        public virtual DbSet<RBACRoleContent> RBACRoleContents { get; set; }
        public virtual DbSet<RBACRoleUser> RBACRoleUsers { get; set; }
        public virtual DbSet<RBACUser> RBACUsers { get; set; }
        public virtual DbSet<TASKDeviceRunningMode> TASKDeviceRunningModes { get; set; }
        public virtual DbSet<TASKMainTask> TASKMainTasks { get; set; }
        public virtual DbSet<TASKPartTask> TASKPartTasks { get; set; }
        /// <summary>
        /// From here on, the sets map view entities, whose keys are declared by attributes on the
        /// entity classes, as in DEVEquipmentTypeView.
        /// </summary>
        public virtual DbSet<BASEEmptyPlaceView> BASEEmptyPlaceViews { get; set; }
        public virtual DbSet<BASEInOutListDetailView> BASEInOutListDetailViews { get; set; }
        public virtual DbSet<BASEMaterialTypeView> BASEMaterialTypeViews { get; set; }
        public virtual DbSet<BASEMaterialView> BASEMaterialViews { get; set; }
        public virtual DbSet<BASEPlaceMaterialView> BASEPlaceMaterialViews { get; set; }
        public virtual DbSet<BASEPlaceTypeView> BASEPlaceTypeViews { get; set; }
        public virtual DbSet<BASEPlaceView> BASEPlaceViews { get; set; }
        public virtual DbSet<CheckPlanView> CheckPlanViews { get; set; }
        public virtual DbSet<DEVEquipmentTypeView> DEVEquipmentTypeViews { get; set; }
        public virtual DbSet<DEVEquipmentView> DEVEquipmentViews { get; set; }
        public virtual DbSet<TASKMainTaskView> TASKMainTaskViews { get; set; }
        public virtual DbSet<TASKPartTaskView> TASKPartTaskViews { get; set; }
    }
}
