using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using RenlaVik.ConX.Dial.Model;
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Dial.Views
{
    /// <summary>
    /// Builds the DialingParams that a dial button hands to DialViewModel.DialingCommand: the
    /// destination view model shown in the button's region (values[0]), whether the call is
    /// audio-only (values[1]) and the button's phone mode (the converter parameter).
    /// </summary>
    public class DialingParamsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var destination = values[0] as CallDestinationViewModel;
            if (destination == null)
                return DependencyProperty.UnsetValue;

            return new DialingParams
            {
                Destination = destination,
                Mode = (PhoneMode)parameter,
                IsAudioOnly = values[1] is bool && (bool)values[1]
            };
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
