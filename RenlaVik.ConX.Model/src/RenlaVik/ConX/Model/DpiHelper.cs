/*
 * Scales lengths and points by a DPI matrix. The matrix is either supplied by the caller or read
 * from a temporary HwndSource's TransformFromDevice, which maps device pixels to WPF
 * device-independent units. The scalar methods apply only the diagonal factors M11 and M22, while
 * TransformPoint applies the whole matrix.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace RenlaVik.ConX.Model
{
    public class DpiHelper
    {
        private Matrix _dpiHelper; // transform for convert from and to device independent pixels
        private bool _isRecalcNeeded;

        public DpiHelper(Matrix m)
        {
            _dpiHelper = m;
            // The flag checks only the horizontal factor, with a 0.00001 tolerance so tiny
            // floating-point differences from 1.0 don't count.
            _isRecalcNeeded = Math.Abs(_dpiHelper.M11 - 1.0) > 0.00001;
        }

        public DpiHelper()
        {
            _dpiHelper = GetDpiScaler();
            _isRecalcNeeded = Math.Abs(_dpiHelper.M11 - 1.0) > 0.00001;
        }

        public int HorizontalTransform(int w)
        {
            // The cast truncates toward zero: at 150% scaling M11 is about 0.6667, so 301 becomes
            // 200.
            return ((int)(w * _dpiHelper.M11));
        }

        public int VerticalTransform(int h)
        {
            return ((int)(h * _dpiHelper.M22));
        }

        public double HorizontalTransform(double w)
        {
            return (w * _dpiHelper.M11);
        }

        public double VerticalTransform(double h)
        {
            return (h * _dpiHelper.M22);
        }

        public double VerticalFactor { get{return _dpiHelper.M22;} }
        public double HorizontalFactor { get { return _dpiHelper.M11; } }

        public Point TransformPoint(Point point)
        {
            return _dpiHelper.Transform(point);
        }

        public bool IsRecalcilationNeeded{ get{return _isRecalcNeeded;} }

        public static Matrix GetDpiScaler()
        {
            using (HwndSource source = new HwndSource(new HwndSourceParameters()))
            {
                return source.CompositionTarget.TransformFromDevice;
            }
        }
    }
}
