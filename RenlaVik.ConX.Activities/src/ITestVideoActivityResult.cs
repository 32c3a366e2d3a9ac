/*
 * Contract for a result that carries a settable string key and a texture.
 */
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
	public interface ITestVideoActivityResult
	{
		string TargetKey { get; set; }
		IAvD3DTexture Texture { get; set; }
	}
}
