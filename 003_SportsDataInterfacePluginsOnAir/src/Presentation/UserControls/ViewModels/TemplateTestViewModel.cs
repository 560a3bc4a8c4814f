/*
 * Lets the user enter a page number and template text, sends the template through the GraphQL
 * query service, and shows the joined results or the error message. RunQueryCommand is enabled
 * only while both inputs are non-blank; ExecuteGraphQLQuery sets IsLoading for the duration of the
 * awaited query, which the parent page re-raises. Failures only fill Response, with no alert.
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
    public class TemplateTestViewModel : INotifyPropertyChanged
    {
        #region Contructors

        public TemplateTestViewModel(ITokenService tokenService, IGraphQLQueryService queryService)
        {
            _tokenService = tokenService;
            _queryService = queryService;
        }

        #endregion

        #region Private fields
        private string pageNumber = "100";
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
                // Raised on every assignment, even when unchanged; the configuration page relies
                // on this name.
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

        public string TemplateText
        {
            get => templateText;
            set
            {
                templateText = value;
                // CanExecuteQuery reads this value, so a blank template disables the run command.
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
                // Cached after the first read so bindings share one command instance.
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
            return !string.IsNullOrWhiteSpace(PageNumber) && !string.IsNullOrWhiteSpace(TemplateText);
        }

        public async void ExecuteGraphQLQuery()
        {
            IsLoading = true;
            // The edited template is passed both in the template array and as the third CgRequest
            // argument; OnAirTemplateProcessor then provides the Template strings sent with the
            // request's page number.
            var request = new CgRequest(PageNumber, new[] { TemplateText },
                TemplateText);
            var templateProcessor = new OnAirTemplateProcessor(request);

            GraphQLQueryResponse queryResponse =
                await _queryService.ExecuteQuery(request.PageNumber, templateProcessor.Templates.Select(x => x.Template));

            // Success shows the results one per line, e.g. "A" and "B" as two lines; otherwise the
            // service's error message is shown.
            Response = queryResponse.Success ? string.Join("\n", queryResponse.Results) : queryResponse.ErrorMessage;

            IsLoading = false;
        }

    }
}
