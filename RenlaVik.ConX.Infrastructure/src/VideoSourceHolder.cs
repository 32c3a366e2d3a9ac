using System;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure
{
    /// <summary>
    /// Holds the texture a video panel shows. A holder that owns its textures (the default)
    /// disposes the one it lets go of; the self view's holder gets false, as the phone keeps the
    /// preview texture for every view that shows it.
    /// </summary>
    public class VideoSourceHolder : IDisposable
    {
        private readonly bool _ownsTexture;

        public VideoSourceHolder(bool ownsTexture = true)
        {
            _ownsTexture = ownsTexture;
        }

        public IAvD3DTexture Texture { get; private set; }

        /// <summary>
        /// Replaces the texture and then calls onChanged; setting the held texture again does
        /// nothing.
        /// </summary>
        public void SetTexture(IAvD3DTexture texture, Action onChanged = null)
        {
            var old = Texture;
            if (ReferenceEquals(old, texture))
                return;
            Texture = texture;
            if (_ownsTexture)
                old?.Dispose();
            onChanged?.Invoke();
        }

        public void Dispose()
        {
            SetTexture(null);
        }
    }
}
