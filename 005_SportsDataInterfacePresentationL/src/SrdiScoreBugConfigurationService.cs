/*
 * Builds the list of score-bug configurations once, at construction, by scanning each subfolder of
 * a fixed projects folder. A subfolder yields one NBA configuration only when it holds both a
 * ".config" and a ".srdi" file named after the configuration name. Folders that fail to read or
 * parse are skipped, so the list may be empty.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Services;
using System;
using System.Collections.Generic;
using System.IO;

namespace SportsDataInterface.Presentation.Launcher
{
	public class SrdiScoreBugConfigurationService : ILoadableConfigurationService
	{
		private List<SrdiScoreBugConfiguration> _configurations = new List<SrdiScoreBugConfiguration>();

		public SrdiScoreBugConfigurationService()
		{
			ScanForConfigurations();
		}

		public IEnumerable<ILoadableConfiguration> Configurations => _configurations;

		private void ScanForConfigurations()
		{
			ScanFolderForConfigurations<SrdiNbaScoreBugConfiguration>(@"SRDI NBA Score Bug", @"C:\TVG-Basketball X\Projects");
		}

		private void ScanFolderForConfigurations<T>(string name, string path) where T : SrdiScoreBugConfiguration
		{
			// A missing root folder leaves the list empty.
			if (Directory.Exists(path) == false)
				return;

			var folders = Directory.GetDirectories(path);
			foreach (var folder in folders)
			{
				TryCreateConfiguration<T>(name, folder);
			}
		}

		private void TryCreateConfiguration<T>(string name, string folder) where T : SrdiScoreBugConfiguration
		{
			// For folder "P" and name "SRDI NBA Score Bug", this checks for "P\SRDI NBA Score
			// Bug.config" and "P\SRDI NBA Score Bug.srdi".
			var configPath = Path.Combine(folder, name + @".config");
			var srdiPath = Path.Combine(folder, name + @".srdi");
			var folderInfo = new DirectoryInfo(folder);
			if (File.Exists(configPath) == false || File.Exists(srdiPath) == false)
				return;

			try
			{
				using (var file = new FileStream(configPath, FileMode.Open, FileAccess.Read))
				{
					file.Position = 0;
					using (var reader = new System.Xml.XmlTextReader(file))
					{
						// With no resolver, the reader resolves no external resources referenced
						// by the XML.
						reader.XmlResolver = null;
						var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
						reader.Normalization = false;
						T config = (T)serializer.Deserialize(reader);
						// These are set after deserializing because both properties are XmlIgnore;
						// the project name is the folder name, not the file name.
						config.ScoreBugProjectName = folderInfo.Name;
						config.SrdiProjectPath = srdiPath;
						_configurations.Add(config);
					}
				}
			}
			catch (Exception) { }
		}
	}
}
