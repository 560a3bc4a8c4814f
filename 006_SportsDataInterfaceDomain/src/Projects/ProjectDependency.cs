/*
 * An immutable pairing of an entity, the report or script it depends on, and a readable path for
 * display.
 */
namespace SportsDataInterface.Domain.Projects
{
   public class ProjectDependency
   {
      public ProjectDependency(object entity, object dependency, string description)
      {
         Entity = entity;
         Dependency = dependency;
         Description = description;
      }

      public object Entity { get; }
      public object Dependency { get; }
      public string Description { get; }
   }
}
