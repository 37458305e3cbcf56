// Stand-in for the missing parts of the engine's standard image effects that Twirl and Vortex use.
// Nothing is drawn: the material keeps the values and Graphics.Blit prints them.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ImageEffectBase : MonoBehaviour
	{
		Material effectMaterial;

		protected Material material
		{
			get { return effectMaterial ?? (effectMaterial = new Material { name = GetType().Name }); }
		}
	}

	public static class ImageEffects
	{
		public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
		{
			material.SetFloat("_Angle", angle);
			material.SetVector("_Center", center);
			material.SetVector("_Radius", radius);
			Graphics.Blit(source, destination, material);
		}
	}
}
