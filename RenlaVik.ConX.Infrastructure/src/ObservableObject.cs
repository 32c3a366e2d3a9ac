using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using Prism.Mvvm;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Infrastructure
{
    /// <summary>
    /// Base of the view models: change notices, the navigation hooks (all empty until overridden),
    /// disposal through the overridable Dispose(bool), and validation errors per property for
    /// binding (INotifyDataErrorInfo).
    /// </summary>
    public abstract class ObservableObject : BindableBase, INavigationAware, IPageNavigationAware, IDisposable, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        /// <summary>
        /// Set by the overrides of Dispose(bool) so that a second call does nothing.
        /// </summary>
        protected bool Disposed { get; set; }

        #region Navigation

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// The view that shows this view model is reused when it is navigated to again.
        /// </summary>
        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Runs the action for a navigation unless the navigation's "Activation" parameter is "no".
        /// </summary>
        protected void ConditionalInvoke(Action action, NavigationContext nc)
        {
            ConditionalInvoke(action, nc, null);
        }

        /// <summary>
        /// Also skips a navigation to <paramref name="viewName"/>: the placeholder view put into a
        /// region of this view model's own view takes this view model as its inherited
        /// DataContext, so its navigation reaches OnNavigatedTo here without this view being shown.
        /// </summary>
        protected void ConditionalInvoke(Action action, NavigationContext nc, string viewName)
        {
            if (IsActivatedBy(nc, viewName))
                action();
        }

        protected void ConditionalInvoke<T>(Action<T> action, T arg, NavigationContext nc)
        {
            ConditionalInvoke(action, arg, nc, null);
        }

        protected void ConditionalInvoke<T>(Action<T> action, T arg, NavigationContext nc, string viewName)
        {
            if (IsActivatedBy(nc, viewName))
                action(arg);
        }

        private static bool IsActivatedBy(NavigationContext nc, string viewName)
        {
            if (nc == null)
                return true;
            if (nc.IsActivationDisabled())
                return false;
            return viewName == null || nc.Uri == null || nc.Uri.OriginalString != viewName;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Disposed = true;
        }

        #endregion

        #region Validation

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        /// <summary>
        /// The messages of one property; a null or empty name gives those of every property.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return _errors.Values.SelectMany(e => e).ToList();
            List<string> errors;
            return _errors.TryGetValue(propertyName, out errors) ? errors.ToList() : new List<string>();
        }

        /// <summary>
        /// Checks a value about to be stored against the property's validation attributes and
        /// makes their messages the property's errors; true when it passes.
        /// </summary>
        protected bool ValidateProperty(object value, [CallerMemberName] string propertyName = null)
        {
            var results = new List<ValidationResult>();
            var valid = Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = propertyName }, results);
            SetErrors(propertyName, results.Select(r => r.ErrorMessage));
            return valid;
        }

        /// <summary>
        /// Checks every property that carries validation attributes, as ValidateProperty does for
        /// one; true when all pass.
        /// </summary>
        protected bool TryValidateViewModel()
        {
            var results = new List<ValidationResult>();
            var valid = Validator.TryValidateObject(this, new ValidationContext(this), results, true);
            foreach (var property in GetType().GetProperties().Where(p => p.IsDefined(typeof(ValidationAttribute), true)))
                SetErrors(property.Name, results.Where(r => r.MemberNames.Contains(property.Name)).Select(r => r.ErrorMessage));
            return valid;
        }

        protected void ClearValidationErrors()
        {
            foreach (var key in _errors.Keys.ToList())
                SetErrors(key, Enumerable.Empty<string>());
        }

        protected void AddError(string key, string message)
        {
            List<string> errors;
            if (!_errors.TryGetValue(key, out errors))
                _errors[key] = errors = new List<string>();
            if (errors.Contains(message))
                return;
            errors.Add(message);
            OnErrorsChanged(key);
        }

        /// <summary>
        /// Removes every message of the key.
        /// </summary>
        protected void RemoveError(string key)
        {
            SetErrors(key, Enumerable.Empty<string>());
        }

        /// <summary>
        /// Removes one message of the key and leaves its others.
        /// </summary>
        protected void RemoveError(string key, string message)
        {
            List<string> errors;
            if (!_errors.TryGetValue(key, out errors) || !errors.Remove(message))
                return;
            if (errors.Count == 0)
                _errors.Remove(key);
            OnErrorsChanged(key);
        }

        private void SetErrors(string key, IEnumerable<string> messages)
        {
            var list = messages.ToList();
            List<string> errors;
            if (!_errors.TryGetValue(key, out errors) && list.Count == 0)
                return;
            if (list.Count == 0)
                _errors.Remove(key);
            else
                _errors[key] = list;
            OnErrorsChanged(key);
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        #endregion
    }
}
