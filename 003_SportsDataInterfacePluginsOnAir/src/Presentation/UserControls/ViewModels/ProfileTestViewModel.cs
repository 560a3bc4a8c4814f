/*
 * Runs a GraphQL query for a fixed matchup template against a user-entered page number and shows
 * the joined results or the error text. RunQueryCommand is enabled only while the page number and
 * template are non-blank; ExecuteGraphQLQuery raises IsLoading around the awaited query so the
 * parent page can show progress. Unlike the template test, the template here cannot be edited, and
 * a failed query also raises an error alert.
 */
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.Commands;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels
{
    public class ProfileTestViewModel : INotifyPropertyChanged
    {
        #region Contructors

        public ProfileTestViewModel(ITokenService tokenService, IGraphQLQueryService queryService)
        {
            _tokenService = tokenService;
            _queryService = queryService;
        }

        #endregion

        #region Private fields
        /// <summary>
        /// Default page shown on first load; any non-blank string enables the command.
        /// </summary>
        private string pageNumber = "100";
        /// <summary>
        /// Fixed template text with no property to change it, so only the page number varies
        /// between runs.
        /// </summary>
        private string templateText = "{{info.away.city}} {{info.away.name}} VS {{info.home.city}} {{info.home.name}}";
        private string response;
        private bool _isLoading = false;
        #endregion

        #region Public properties
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                // The configuration page listens for this name to recompute its own IsLoading.
                OnPropertyChanged();
            }
        }
        public string PageNumber
        {
            get => pageNumber;
            set
            {
                pageNumber = value;
                OnPropertyChanged();
            }
        }


        public string Response
        {
            get => response;
            set { response = value; OnPropertyChanged("Response"); }
        }


        private ICommand _runQueryCommand;
        private ITokenService _tokenService;
        private IGraphQLQueryService _queryService;

        public ICommand RunQueryCommand
        {
            get
            {
                // Created on first read and cached, so the same command instance is reused.
                return _runQueryCommand ?? (_runQueryCommand = new RelayCommand(
                    param => ExecuteGraphQLQuery(),
                    _ => CanExecuteQuery()));
            }
        }

        #endregion

        #region Event handlers

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        private bool CanExecuteQuery()
        {
            return !string.IsNullOrWhiteSpace(PageNumber) && !string.IsNullOrWhiteSpace(templateText);
        }

        public async void ExecuteGraphQLQuery()
        {
            IsLoading = true;
            // The template text is passed both as the single template and as the third CgRequest
            // argument; the processor built from this request supplies the templates actually
            // sent.
            var request = new SportsDataInterface.Domain.CgServices.CgRequest(PageNumber, new[] { templateText },
                templateText);
            var templateProcessor = new OnAirTemplateProcessor(request);

            GraphQLQueryResponse queryResponse =
                await _queryService.ExecuteQuery(request.PageNumber, templateProcessor.Templates.Select(x => x.Template));
            if (queryResponse.Success)
            {
                // Results are joined one per line, e.g. results "A" and "B" give "A" and "B" on
                // two lines.
                Response = string.Join("\n", queryResponse.Results);
            }
            else
            {
                Response = queryResponse.ErrorMessage;
                // Resolves the dialog service from the dependency manager at call time to alert
                // the user.
                SportsDataInterface.Domain.Managers.DependencyManager.Instance.ResolveInstance<SportsDataInterface.Domain.Dialogs.IApplicationDialogService>().Alert("Error retrieving matchup; please verify and/or update OnAir credentials", "Error");
            }

            IsLoading = false;
        }

    }
}
