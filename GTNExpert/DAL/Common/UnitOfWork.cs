/*
 * Entity Framework Core context over PostgreSQL through Npgsql. It stores the connection string,
 * ensures the schema, and adds every type in EntityTypes to the model. Relationships are then
 * derived by reflection from the rule that a navigation X pairs with a property X_Id.
 */
using System;
using System.Linq;
using System.Reflection;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace IS.GTNExpert.DAL.Common
{
    /// <summary>
    /// Контекст базы данных GTN Expert на PostgreSQL
    /// </summary>
    public class UnitOfWork : UnitOfWorkBase
    {
        /// <summary>
        /// Объекты, хранимые в базе данных
        /// </summary>
        private static readonly Type[] EntityTypes =
        {
            typeof(Inspectorate), typeof(Inspector), typeof(RegionOption), typeof(Car), typeof(CarOperation),
            typeof(CarDeregistrationOperation), typeof(TransitIssuance), typeof(CarDeparture), typeof(CarArrival),
            typeof(TempRegistrationOperation), typeof(TempRegistrationOwner), typeof(CheckupTempRegistrationCarOperation),
            typeof(CheckupRegisteredCarOperation), typeof(LeasingCompany), typeof(Leasing), typeof(LeasingRemoval),
            typeof(AggregateType), typeof(AggregateDocumentType), typeof(CarChangeReason), typeof(CarSpecialNote),
            typeof(OwnershipDocumentType), typeof(DeregistrationReason), typeof(EngineType), typeof(CheckupResultForNote),
            typeof(MortgageCompany), typeof(InsuranceCompany), typeof(CarView), typeof(TempRegistrationView),
            typeof(CheckupOperationView), typeof(AggregateDocumentRegisterView), typeof(PsmRegisterView)
        };

        private readonly string connectionString;

        /// <summary>
        /// Открывает базу данных и создает схему, если ее нет
        /// </summary>
        public UnitOfWork(string connectionString)
        {
            // Must be set before EnsureCreated, which builds the model and connects through
            // OnConfiguring.
            this.connectionString = connectionString;
            Database.EnsureCreated();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(connectionString);
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Every DateTime property is stored without time zone, overriding the provider's
            // default column type.
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }

        /// <summary>
        /// Регистрация объектов; свойство X_Id - внешний ключ связи X
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (Type type in EntityTypes)
            {
                modelBuilder.Entity(type);
            }

            // Derived types such as CarDeregistrationOperation inherit CarOperation's navigations,
            // so only roots are walked. ToList takes a snapshot because the loop adds
            // relationships to the model.
            foreach (IMutableEntityType entityType in modelBuilder.Model.GetEntityTypes().Where(e => e.BaseType == null).ToList())
            {
                Type type = entityType.ClrType;
                // A navigation is any property typed exactly as a listed entity; CarOperation.Car,
                // for example, yields the key name Car_Id.
                foreach (PropertyInfo navigation in type.GetProperties().Where(p => EntityTypes.Contains(p.PropertyType)))
                {
                    string foreignKey = navigation.Name + "_Id";
                    // Looks on the target type for the first property that points back at this
                    // type.
                    PropertyInfo inverse = navigation.PropertyType.GetProperties().FirstOrDefault(p => p.PropertyType == type);
                    if (inverse == null)
                    {
                        // A one-sided reference becomes many-to-one: many CarOperation rows can
                        // share one Car through Car_Id.
                        modelBuilder.Entity(type).HasOne(navigation.PropertyType, navigation.Name).WithMany().HasForeignKey(foreignKey);
                    }
                    else if (type.GetProperty(foreignKey) != null)
                    {
                        // Mutual references become one-to-one, keyed on the side that has the X_Id
                        // property. CarArrival has CarDeparture_Id, so it holds the key.
                        // CarDeparture has no CarArrival_Id, so that side is skipped. When neither
                        // side has the property, nothing is configured here.
                        modelBuilder.Entity(type).HasOne(navigation.PropertyType, navigation.Name).WithOne(inverse.Name).HasForeignKey(type, foreignKey);
                    }
                }
            }
        }
    }
}
