using System.Collections.Generic;

using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Common.Extensions
{
    public static class ViewModelCollectionExtensions
    {
        /// <summary>
        /// Makes viewModels mirror models in order, matching by model reference, creating missing
        /// view models and dropping the rest.
        /// </summary>
        public static void Sync<TViewModel, TModel>(this ViewModelCollection<TViewModel> viewModels, IList<TModel> models, System.Func<TModel, TViewModel> createMethod)
            where TViewModel : BaseViewModel<TModel>
            where TModel : class
        {
            if (models.Count == 0)
            {
                viewModels.Clear();
                return;
            }

            // Ensure that the order of the view model's model list matches the order of the list passed in and that
            // no models had been added or taken away.
            for (int index = 0; index < models.Count; index++)
            {
                var m = models[index];
                // Match by reference, so equal but distinct models count as different.
                int vIndex = viewModels.FindIndex(viewModel => viewModel.Model == m);

                // If the view model collection doesn't contain the model then create it and add it
                if (vIndex == -1)
                {
                    viewModels.Add(createMethod(m));
                    // The new view model is appended, then moved into place below.
                    vIndex = viewModels.Count - 1;
                }

                // If the view model collection isn't in the proper order then move it
                if (vIndex != index)
                {
                    // After this pass, positions 0 through index hold view models for models in
                    // order; leftovers collect at the end.
                    viewModels.Move(vIndex, index);
                }
            }

            // Remove any stray view models that no longer have a model
            while (viewModels.Count > models.Count)
            {
                viewModels.RemoveAt(viewModels.Count - 1);
            }

        }
    }
}
