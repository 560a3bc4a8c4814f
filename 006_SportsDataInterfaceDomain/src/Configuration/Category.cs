/*
 * A node in a tree of settings categories. Each node has a name, a project-specific flag, an
 * untyped control object, child categories and section names, and HasSections turns true once any
 * section is added.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Configuration {
    public class Category {
        public Category(string name, object control) : this(name, false, control) {
        }

        public Category(string name, bool projectSpecific, object control) {
            Name = name;
            ProjectSpecific = projectSpecific;
            Control = control;
        }

        public string Name { get; }

        public bool ProjectSpecific { get; }

        public List<Category> Categories { get; } = new List<Category>();

        public List<string> Sections { get; } = new List<string>();

        public bool HasSections {
            get => Sections.Count > 0;
        }

        public object Control { get; }
    }
}
