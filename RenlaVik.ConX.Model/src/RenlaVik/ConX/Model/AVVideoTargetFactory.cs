/*
 * Wraps a native video target factory and hands out D3D texture targets as AvD3DTexture objects,
 * releasing the factory's COM reference once on disposal. The window and frame-consumer methods
 * return null in every case, so only texture targets come from here.
 */
using MediaEngineLib;
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Owns the native factory's COM reference until disposal.
    /// </summary>
    public class AvVideoTargetFactory : IAvVideoTargetFactory
    {
        private VideoTargetFactory _factory;

        public AvVideoTargetFactory(VideoTargetFactory factory)
        {
            _factory = factory;
        }

        #region IDisposable members

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The null and IsComObject checks let a missing or non-COM factory pass through
                // disposal without a release call.
                if (_factory != null)
                {
                    if (Marshal.IsComObject(_factory))
                        Marshal.ReleaseComObject(_factory);
                    _factory = null;
                }

                _disposed = true;
            }
        }
        #endregion IDisposable members

        public IAvVideoTarget CreateVideoWindowTarget(IntPtr hwnd)
        {
            // No window target is produced here, so callers get null.
            return null;
        }

        /// <summary>
        /// Returns null once disposed. Each texture returned owns its native target and releases it
        /// when disposed.
        /// </summary>
        public IAvD3DTexture CreateD3DTextureTarget(int width, int height)
        {

            IAvD3DTexture target = null;

            // The int sizes are cast to uint for the native call, and the new wrapper takes over
            // the returned texture's COM reference.
            if (_factory != null)
                target = new AvD3DTexture(_factory.CreateD3DTextureTarget((uint)width, (uint)height));

            return target;
        }

        public IAvVideoTarget CreateFrameConsumerTarget(IVideoFrameConsumer consumer)
        {
            // No frame-consumer target is produced either, so callers get null.
            return null;
        }
    }
}
