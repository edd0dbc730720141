/*
 * Gives the Image its own copy of OriginalMat on Awake and starts its _Speed at normalSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimEmoteMat : MonoBehaviour
{
	public Material OriginalMat;

	public float normalSpeed;

	public Image image;

	public float clickSpeed = 2f;

	private void Awake()
	{
		if (OriginalMat != null && image != null)
		{
			// Using a copy keeps _Speed changes away from other users of OriginalMat.
			image.material = Instantiate<Material>(OriginalMat);
			if (image.material.HasProperty("_Speed"))
			{
				image.material.SetFloat("_Speed", normalSpeed);
			}
			image.SetMaterialDirty();
		}
	}
}
