/*
 * On a click whose argument splits into voiceData plus two more parts, it finds the AnimEmoteMat
 * under the same parent and sets its Image's _Speed to clickSpeed. It then passes parts[2] as an
 * integer to TimeManager.AddDelay with ResetSpeed, which later restores normalSpeed. The image and
 * oldSpeed fields carry state from the click to that callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AssetIdentify : MonoBehaviour
{
	public int emoteType;

	public const string voiceData = "voiceData";

	private Image image;

	private float oldSpeed = 2f;

	private void Start()
	{
		
	}

	public void OnPointerClick(PointerEventData eventData, string arg)
	{
		string[] parts = arg.Split(new char[] { '_' });
		// For example, "voiceData_a_3" gives three parts; any other shape is ignored.
		if (parts.Length == 3 && parts[0] == voiceData)
		{
			AnimEmoteMat emote = transform.parent.GetComponentInChildren<AnimEmoteMat>();
			if (emote == null)
			{
				return;
			}
			image = emote.gameObject.GetComponent<Image>();
			if (image != null)
			{
				// A material without _Speed is replaced by a fresh copy of OriginalMat.
				if (!image.material.HasProperty("_Speed") && emote != null)
				{
					image.material = Instantiate<Material>(emote.OriginalMat);
					image.SetMaterialDirty();
				}
				if (image.material.HasProperty("_Speed"))
				{
					oldSpeed = emote.normalSpeed;
					image.material.SetFloat("_Speed", emote.clickSpeed);
					image.enabled = false;
					image.enabled = true;
					SingletonMono<TimeManager>.Instance.RemoveDelay(new TimeManager.CallBack(ResetSpeed));
					// int.Parse throws if parts[2] is not an integer.
					SingletonMono<TimeManager>.Instance.AddDelay("AssetIdentify.OnPointerClick", int.Parse(parts[2]), new TimeManager.CallBack(ResetSpeed), 1, new object[0]);
				}
			}
		}
	}

	private void ResetSpeed(object param)
	{
		if (image != null)
		{
			image.material.SetFloat("_Speed", oldSpeed);
			image.enabled = false;
			image.enabled = true;
		}
	}

	private void OnStopPlayVoice(object param)
	{
		if (image != null)
		{
			image.material.SetFloat("_Speed", oldSpeed);
			image.enabled = false;
			image.enabled = true;
		}
	}

	private void OnDestroy()
	{
		
	}
}
