/*
 * Adds a WPF D3DImage source and a settable name to IAvVideoTarget, with disposal.
 */
using System;
using System.Windows.Interop;

namespace RenlaVik.ConX.Model
{
    public interface IAvD3DTexture : IAvVideoTarget, IDisposable
    {
        D3DImage VideoSource { get; }

        string Name { get; set; }
    }
}
