/*
 * Edits a project entity's name through a working copy. BeginEdit loads the entity's current name
 * into Name and raises Editing. The bound UI then changes Name. SaveEdit writes the trimmed text
 * back, persists the project through the resolved manager and raises Updated. CancelEdit only
 * clears the editing flag and leaves the entity untouched.
 */
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using System;

namespace SportsDataInterface.Presentation.Common.Editors
{
	public class ProjectEntityNameEditor : BindableBase, Interfaces.IFolderEditor
	{
		private INamedProjectEntity _entity;

		private string _name = String.Empty;
		private bool _isEditing = false;

		public ProjectEntityNameEditor(INamedProjectEntity projectEntity)
		{
			_entity = projectEntity;
		}

		public event EventHandler Updated;
		public event EventHandler Editing;

		public bool IsEditing
		{
			get => _isEditing;
			private set
			{
				if (_isEditing != value)
				{
					_isEditing = value;
					NotifyPropertyChanged(nameof(IsEditing));
				}
			}
		}

		/// <summary>
		/// A name made only of spaces, such as "   ", trims to length 0 and is invalid.
		/// </summary>
		public bool IsValid => Name.Trim().Length > 0;

		public string Name
		{
			get => _name;
			set
			{
				if (_name != value)
				{
					_name = value;
					NotifyPropertyChanged(nameof(Name));
					// IsValid is computed from Name, so bindings to it are told to refresh
					// together with Name.
					NotifyPropertyChanged(nameof(IsValid));
				}
			}
		}

		public void BeginEdit()
		{
			Name = _entity.Name;
			IsEditing = true;

			Editing?.Invoke(this, EventArgs.Empty);
		}

		public Commands.RelayCommand BeginEditCommand => new Commands.RelayCommand(_ => BeginEdit());

		public void CancelEdit()
		{
			IsEditing = false;
		}

		public void SaveEdit()
		{
			// An invalid name makes the save do nothing, so IsEditing stays true and no event
			// fires.
			if (IsValid)
			{
				_entity.Name = Name.Trim();
				IsEditing = false;
				// If no IProjectManager resolves, the entity keeps the new name in memory but
				// nothing is saved.
				DependencyManager.Instance.ResolveInstance<IProjectManager>()?.Save();

				Updated?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
