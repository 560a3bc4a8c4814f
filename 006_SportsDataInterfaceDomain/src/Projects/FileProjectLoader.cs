/*
 * Keeps one project container in memory and ties it to an XML file on disk. The constructor reads
 * the last project name from the global settings and turns it into a path, falling back to
 * projects\default.srdi when that file is missing. It then reads the file at once. Load and SaveAs
 * switch files: each first saves the current project, raises Loading, changes the path and the
 * stored name, reads the file, then raises Loaded. Save(true) restarts a one-second single-shot
 * timer whose handler saves on a timer thread, and _saveLock keeps such a save from landing
 * between a path change and the read that follows it.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects.Imports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
   public class FileProjectLoader : IProjectLoader
   {
      /// <summary>
      /// Raised just before a switch to another file, after the current project has been saved;
      /// Loaded follows once the new container is in place.
      /// </summary>
      public event EventHandler Loading;
      public event EventHandler Loaded;

      public FileProjectLoader(IEnumerable<Type> projectTypes)
      {
         _projectTypes = projectTypes;
         // AutoReset false makes the timer fire once per Start, so deferred saves close together
         // collapse into a single write.
         _saveTimer = new System.Timers.Timer { Interval = 1000, AutoReset = false };
         _saveTimer.Elapsed += _deferredSaveTimer_Elapsed;
         // Init must run first: it resolves the settings manager and sets _projectPath, which
         // LoadProject reads.
         Init();
         LoadProject();
      }

      /// <summary>
      /// Runs when the deferred timer fires. Serialize reports its own write errors, so this catch
      /// only logs whatever else escapes, and a failed deferred save shows up only in the log.
      /// </summary>
      private void _deferredSaveTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
      {
         try
         {
            SaveProject();
         }
         catch (Exception ex)
         {
            LogManager.Instance.LogError("general", typeof(FileProjectLoader).Name, $"Unable to save project: {ex.Message}");
         }
      }

      /// <summary>
      /// The dialog opens in the default projects directory; cancelling it leaves the current
      /// project and path untouched.
      /// </summary>
      public void Load()
      {
         var applicationDialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
         var fileName = string.Empty;

         if (applicationDialogService.OpenFile(ref fileName, DefaultProjectDirectory, "Load SRDI Project", DefaultProjectExtension, DefaultProjectFilter))
         {
            // I normally hate this sort of thing, but we need to catch the user loading an old format project and let him convert it
            if (IsOldFormatProject(fileName))
               if (!ConfirmProjectImport(ref fileName))
                  return;

            // Writes the current project to its old path before the path changes, so edits are not
            // lost when the new file replaces _project.
            Save();

            Loading?.Invoke(this, EventArgs.Empty);

            // Holding _saveLock across the path change and the read stops a timer save from
            // writing the old container to the new path in between.
            lock (_saveLock)
            {
               UpdateProjectPath(fileName);

               LoadProject();
            }

            Loaded?.Invoke(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// The same switch as the dialog-driven Load, for a caller that already has a path; here no
      /// old-format check is made.
      /// </summary>
      public void Load(string path)
      {
         Save();

         Loading?.Invoke(this, EventArgs.Empty);

         lock (_saveLock)
         {
            UpdateProjectPath(path);

            LoadProject();
         }

         Loaded?.Invoke(this, EventArgs.Empty);
      }

      /// <summary>
      /// The save dialog opens in the current file's folder with its name filled in; after writing,
      /// the project is read back so _project matches the new file.
      /// </summary>
      public void SaveAs()
      {
         var applicationDialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
         var fileInfo = new FileInfo(ProjectPath);
         var fileName = fileInfo.Name;

         if (applicationDialogService.SaveFile(ref fileName, fileInfo.DirectoryName, "Save SRDI Project", DefaultProjectExtension, DefaultProjectFilter))
         {
            // Save current before saving to new location
            Save();

            Loading?.Invoke(this, EventArgs.Empty);

            // This also updates the stored project name, so the new file is the one opened on the
            // next start.
            UpdateProjectPath(fileName);

            // The container still loaded is written to the new path before LoadProject reads it
            // back.
            SaveProject();

            LoadProject();

            Loaded?.Invoke(this, EventArgs.Empty);
         }
      }

      public void Save()
      {
         Save(false);
      }

      /// <summary>
      /// Stop then Start restarts the countdown, so five calls within half a second give one save,
      /// one second after the last call.
      /// </summary>
      public void Save(bool deferred)
      {
         if (deferred)
         {
            _saveTimer.Stop();
            _saveTimer.Start();
         }
         else
         {
            SaveProject();
         }
      }

      public IProjectContainer Project
      {
         get { return _project; }
      }

      public string ProjectPath
      {
         get { return _projectPath; }
      }

      /// <summary>
      /// Must precede GetProjectPath, which reads ProjectName from the settings manager resolved
      /// here.
      /// </summary>
      private void Init()
      {
         var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
         _settingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();
         LoadProjectPath();
      }

      /// <summary>
      /// Replaces _project outright; Deserialize may also move _projectPath to the default path if
      /// the file cannot be read.
      /// </summary>
      private void LoadProject()
      {
         _project = Deserialize<ProjectContainer>(_projectPath, _projectTypes.ToArray());
      }

      private void SaveProject()
      {
         lock (_saveLock)
         {
            Serialize(_projectPath, _project, _projectTypes.ToArray());
         }
      }

      private void LoadProjectPath()
      {
         CreateDefaultProjectDirectory();
         GetProjectPath();
      }

      private void UpdateProjectPath(string path)
      {
         var pathInfo = new FileInfo(path);

         // The case-insensitive check stores files in the projects directory by bare name and
         // others by full path: <base>\projects\game.srdi becomes game.srdi, while
         // D:\shows\game.srdi stays as it is.
         var projectName = string.Compare(pathInfo.DirectoryName, DefaultProjectDirectory, true) == 0 ? pathInfo.Name : pathInfo.FullName;

         _settingsManager.ProjectName = projectName;
         _projectPath = path;
      }

      private void CreateDefaultProjectDirectory()
      {
         if (!Directory.Exists(DefaultProjectDirectory))
         {
            Directory.CreateDirectory(DefaultProjectDirectory);
         }
      }

      /// <summary>
      /// Reverses UpdateProjectPath, so a stored game.srdi becomes &lt;base&gt;\projects\game.srdi.
      /// </summary>
      private void GetProjectPath()
      {
         var fileName = _settingsManager.ProjectName;

         // If file path only has the file name, then combine it with the .\Projects directory.
         // Also guard against any full paths we don't have access to.

         fileName = (fileName.Contains("\\") || fileName.Contains("/") || fileName.Contains(":")) ? fileName : Path.Combine(DefaultProjectDirectory, fileName);

         // A stale or empty name falls back to default.srdi even when that file does not exist
         // yet, which Deserialize treats as a new project.
         if (!File.Exists(fileName))
            fileName = DefaultProjectPath;

         _projectPath = fileName;
      }

      private string DefaultProjectExtension
      {
         get { return ".srdi"; }
      }

      private string DefaultProjectFilter
      {
         get { return "SRDI Projects (*.srdi)|*.srdi"; }
      }

      /// <summary>
      /// Built on the application base directory, so the location does not depend on the working
      /// directory.
      /// </summary>
      private string DefaultProjectDirectory
      {
         get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "projects"); }
      }

      private string DefaultProjectPath
      {
         get { return Path.Combine(DefaultProjectDirectory, "default.srdi"); }
      }

      /// <summary>
      /// Guards _projectPath and _project together; SaveProject takes it on the timer thread and
      /// both Load overloads take it while switching.
      /// </summary>
      private object _saveLock = new object();

      /// <summary>
      /// A missing default project gives a new empty T. Any other failure asks the user: either
      /// switch to the default path and get the saved default project (an empty T when there is
      /// none), or end the process.
      /// </summary>
      private T Deserialize<T>(string fileName, Type[] types)
      {
         try
         {
            // FileMode.Open throws FileNotFoundException for a missing file, and the catch relies
            // on that to tell a new default project from a real error.
            using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
               file.Position = 0;
               using (var reader = new XmlTextReader(file))
               {
                  var serializer = Utilities.XmlConverter.GetSerializer(typeof(T), types);
                  // A null XmlResolver stops the reader from fetching external entities or DTDs
                  // named in the file.
                  reader.Normalization = false;
                  reader.XmlResolver = null;
                  return (T)serializer.Deserialize(reader);
               }
            }
         }
         catch (Exception ex)
         {
            // Just create an empty project when project has not been saved yet
            if (ex is FileNotFoundException)
            {
               // Only the default path gets an empty project silently; a missing non-default file
               // falls through to the error dialog.
               if (string.Compare(fileName, DefaultProjectPath, true) == 0)
                  return (T)Activator.CreateInstance(typeof(T));
            }

            // https://stackoverflow.com/questions/7382397/there-is-an-error-in-xml-document-7-1

            var fullErrorMessage = GetFullErrorMessage(ex);

            var messageText = $"There was an error loading the selected project:\n\n{fileName}\n\n{fullErrorMessage}";
            messageText += "\n\nPress Ok to load the default project or Cancel to exit the application.  It is strongly recommended that you exit the application and backup any critical files before continuing.";

            // The error is logged before the question, so it is kept even if the user chooses to
            // exit.
            LogManager.Instance.LogError("general", typeof(FileProjectLoader).Name, $"Unable to load project: {fullErrorMessage}");

            var applicationDialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
            if (applicationDialogService.ConfirmOkCancel(messageText, "Project Load Error"))
            {
               // Only the path changes, so the unreadable file is left as it was. A saved default
               // project is loaded from there; without one, the next save writes the empty project
               // to default.srdi.
               UpdateProjectPath(DefaultProjectPath);
               // Comparing against fileName stops a broken default.srdi from being read again in a
               // loop; in that case the empty T below is returned.
               if (string.Compare(fileName, DefaultProjectPath, true) != 0 && File.Exists(DefaultProjectPath))
                  return Deserialize<T>(DefaultProjectPath, types);
            }
            else
            {
               // Bye-bye
               Environment.Exit(0);
            }

            // Return default project
            return (T)Activator.CreateInstance(typeof(T));
         }
      }

      /// <summary>
      /// Writes to a temporary file first and only then copies it over the target, so a serializer
      /// failure leaves the existing project file unchanged.
      /// </summary>
      private static void Serialize(string fileName, object obj, Type[] types)
      {
         string tempFileName;

         try
         {
            tempFileName = Path.GetTempFileName();
         }
         catch (Exception ex)
         {
            // With no temporary file nothing is written, and the failure is only logged, not
            // shown.
            LogManager.Instance.LogError("general", typeof(FileProjectLoader).Name, $"Unable to save project, cannot create temporary file: {GetFullErrorMessage(ex)}");
            return;
         }

         try
         {
            try
            {
               using (var writer = new StreamWriter(tempFileName))
               {
                  var serializer = Utilities.XmlConverter.GetSerializer(obj.GetType(), types);
                  serializer.Serialize(writer, obj);
               }

               // The only step that touches the real project file; overwrite is allowed.
               File.Copy(tempFileName, fileName, true);
            }
            catch (Exception ex)
            {
               var fullErrorMessage = GetFullErrorMessage(ex);

               var messageText = $"There was an error saving the selected project:\n\n{fileName}\n\n{fullErrorMessage}";
               messageText += "\n\nThe project file has not been modified.";

               LogManager.Instance.LogError("general", typeof(FileProjectLoader).Name, $"Error saving project: {fullErrorMessage}");

               var applicationDialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
               applicationDialogService.Alert(messageText, "Project Save Error", true);
            }
         }
         finally
         {
            // Runs whether the write succeeded or not; the temporary file is not used again.
            if (!string.IsNullOrEmpty(tempFileName))
               if (File.Exists(tempFileName))
               {
                  try
                  {
                     File.Delete(tempFileName);
                  }
                  catch (Exception)
                  {
                     // fail silently
                  }
               }
         }
      }

      /// <summary>
      /// Chains the messages of ex and each inner exception: an outer A with an inner B gives
      /// "A\n--&gt; B".
      /// </summary>
      private static string GetFullErrorMessage(Exception ex)
      {
         var inner = ex;
         var fullMessage = ex.Message;

         while (inner.InnerException != null)
         {
            fullMessage += "\n--> " + inner.InnerException.Message;
            inner = inner.InnerException;
         }

         return fullMessage;
      }

      /// <summary>
      /// Reads the whole file as text and treats it as the older format if it contains
      /// "&lt;ProjectData "; a file that cannot be read returns false.
      /// </summary>
      private bool IsOldFormatProject(string fileName)
      {
         try
         {
            using (var reader = new StreamReader(fileName))
            {
               var fileText = reader.ReadToEnd();
               if (fileText.Contains("<ProjectData "))
                  return true;
            }
         }
         catch (Exception)
         {
            // Fail silently and let the project load fail normally
         }

         return false;
      }

      /// <summary>
      /// Returns false on cancel or a failed conversion so Load stops; on success fileName is
      /// changed to point at the converted file.
      /// </summary>
      private bool ConfirmProjectImport(ref string fileName)
      {
         var sourceFileName = new FileInfo(fileName);
         var applicationDialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();

         if (!applicationDialogService.ConfirmOkCancel("The selected project is in an older format and will be automatically converted to the new project format.  It " +
            "will be saved with a different file name.  The original project will not be modified.  Do you want to continue?", "Convert Project"))
         {
            return false;
         }
         else
         {
            var sourcePath = sourceFileName.FullName;

            // The name minus its extension: game.srdi gives "game" and the target "game
            // (converted).srdi" in the same folder.
            var tempFilename = sourceFileName.Name.Substring(0, sourceFileName.Name.Length - sourceFileName.Extension.Length);
            fileName = Path.Combine(sourceFileName.DirectoryName, tempFilename + " (converted).srdi");


            try
            {
               ProjectImporter.Convert(sourcePath, fileName);
               sourceFileName = new FileInfo(fileName);
               applicationDialogService.Alert("Project converted: " + sourceFileName.Name, "Convert Project", false);
               return true;
            }
            catch (Exception e1)
            {
               applicationDialogService.Alert("Project conversion failed: " + e1.Message, "Convert Project", true);
               LogManager.Instance.LogError("general", typeof(FileProjectLoader).Name, $"Project conversion failed: {e1.Message}");
               return false;
            }
         }
      }

      private GlobalSettingsManager _settingsManager;
      private ProjectContainer _project;
      private string _projectPath;
      /// <summary>
      /// ToArray is called on every load and save, so this sequence is walked again each time.
      /// </summary>
      private IEnumerable<Type> _projectTypes;
      private System.Timers.Timer _saveTimer;
   }
}
