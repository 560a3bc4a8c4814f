/*
 * Loads a project, with or without an explicit path, raising Loading and Loaded, and saves it
 * under a new name.
 */
using System;

namespace SportsDataInterface.Domain.Projects
{
    public interface IProjectLoader
    {
        IProjectContainer Project { get; }

        event EventHandler Loading;

        event EventHandler Loaded;

        void Load();

        void Load(string path);

        void SaveAs();
    }
}
