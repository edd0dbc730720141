/*
 * Downloads a panel's missing asset bundles one file at a time, then opens the panel, queueing
 * other requests so only one download chain runs at a time. PrepareDownloadPanel and
 * ScanDownloadFiles collect the missing bundles of the panel, its subpanels and their
 * dependencies. DownloadPanel and DownloadPanelComplete call each other, saving one file per step.
 * _lastDownPanel names the running chain, and CheckQueueDownload either starts the next queued
 * entry or clears it. Init must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using System.IO;
/// 该类将UI单独提出下载
[Hotfix(XLua.HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class PanelDownloader
{
	/// <summary>
	/// Keys are compared against the lowercased panel name, and each value lists subpanel prefab
	/// names whose files are scanned along with the panel. Init leaves it empty.
	/// </summary>
	public static Dictionary<string, List<string>> subpanelsDict;

	private static List<NeedDownloadStruct> _waitingPanelList;
	private static string _lastDownPanel;

	public class NeedDownloadStruct
	{
		public string panelName;
		public List<string> downloadRes;
		public object panelData;
	}

	public static IEnumerator Init()
	{
		_waitingPanelList = new List<NeedDownloadStruct>();
		yield return SingletonMono<ResourceManager>.Instance.StartCoroutine(InitSubpanel());
	}
	
	public static IEnumerator InitSubpanel()
	{
		subpanelsDict = new Dictionary<string, List<string>>();
		yield return null;
	}
	
	/// <summary>
	/// startdownload的不同在于需要打开的panel没有下载的情况，此方法增加一个打开方法参数
	/// </summary>
	public static bool StartDownloadAndOpenPanel(string panelName, object param)
	{
		// A repeat request for the panel already downloading counts as accepted and is not queued
		// again.
		if (_lastDownPanel == panelName)
		{
			return true;
		}

		var downloadRes = PrepareDownloadPanel(panelName);
		// An empty list means every file is already present, so nothing is started and the caller
		// gets false.
		if (downloadRes.Count <= 0)
		{
			return false;
		}
		//检查下载队列，如果队列有资源在下载，将当前资源插入队列。如果队列没有资源在下载，直接开始下载
		if (_lastDownPanel != null) //还有其他的在下载，将当前资源入队列
		{
			NeedDownloadStruct entry = new NeedDownloadStruct();
			entry.downloadRes = downloadRes;
			entry.panelName = panelName;
			entry.panelData = param;
			_waitingPanelList.Add(entry);
		}
		else //队列没有资源在下载，可以直接开始下载
		{
			_lastDownPanel = panelName;
			DownloadPanel(downloadRes, 0, panelName, param);
		}
		return true;
	}

	private static List<string> PrepareDownloadPanel(string panelName)
	{
		List<string> downloadList = new List<string>();
		panelName = panelName.ToLower();
		ScanDownloadFiles(panelName, panelName, ref downloadList);
		if (subpanelsDict.ContainsKey(panelName))
		{
			for (int i = 0; i < subpanelsDict[panelName].Count; i++)
			{
				ScanDownloadFiles(panelName, subpanelsDict[panelName][i], ref downloadList);
			}
		}
		return downloadList;
	}

	private static void ScanDownloadFiles(string parentPanelName, string panelName, ref List<string> downloadList)
	{
		// Only the part before the first underscore names the folder: parent "bag_main" with panel
		// "bag_main_tip" gives "UI/bag/bag_main_tip.prefab".
		int index = parentPanelName.IndexOf("_");
		if (index != -1)
		{
			parentPanelName = parentPanelName.Substring(0, index);
		}
		string panelPath = ResourceUtil.AssetBundlePathToAssetBundleName(string.Format("UI/{0}/{1}.prefab", parentPanelName, panelName));
		if (!ResourceUtil.Exists(panelPath))
		{
			downloadList.Add(panelPath);
		}

		// Dependencies are looked up even when the prefab's own bundle is present, and a
		// dependency shared by the panel and its subpanels is listed once.
		string[] dependencies = SingletonMono<ResourceManager>.Instance.manifest.GetAllDependencies(panelPath);
		foreach (var item in dependencies)
		{
			if (!ResourceUtil.Exists(item) && !downloadList.Contains(item))
			{
				downloadList.Add(item);
			}
		}
	}

	private static void DownloadPanel(List<string> downloadList, int downloadIndex, string panelName, object param)
	{
		if (downloadList.Count > downloadIndex)
		{
			// The random query value makes each request URL differ; DownloadPanelComplete cuts it
			// off at "?" before building the save path.
			string path = "subpackage/" + "Bundles" + "/" + ResourceUtil.GetPlatformName() + "/"
			              + downloadList[downloadIndex] + "?remote=" + UnityEngine.Random.Range(0, int.MaxValue);
			SingletonMono<ResourceManager>.Instance.LoadFileAsync(path, DownloadPanelComplete,
				new object[] { path, downloadList, downloadIndex, panelName, param });
		}
		else //完成下载，打开界面
		{
			// A chain that was replaced by CheckQueueDownload or cancelled ends here without
			// opening anything. The queue is advanced before ShowPanel, so the next download
			// starts first.
			if (_lastDownPanel == panelName)
			{
				CheckQueueDownload();
				Singleton<UIManager>.Instance.ShowPanel(panelName, param);
			}

		}
	}

	private static void CheckQueueDownload()
	{
		//如果有资源在队列，下载队列中的资源
		if (_waitingPanelList.Count > 0)
		{
			var entry = _waitingPanelList[0];
			_lastDownPanel = entry.panelName;
			DownloadPanel(entry.downloadRes, 0, _lastDownPanel, entry.panelData);
			_waitingPanelList.RemoveAt(0);
		}
		//如果队列没有资源，下载完成
		else
		{
			_lastDownPanel = null;
		}
	}

	private static Action<ResourceWebRequester, object> rq;
	private static void DownloadPanelComplete(object result, object param)
	{
		byte[] bytes = (result as ResourceWebRequester).bytes; //返回的文件
		var paramList = param as object[];
		string path = paramList[0] as string;
		var downloadList = paramList[1] as List<string>;
		var downloadIndex = (int)paramList[2];
		var panelName = paramList[3] as string;
		var panelData =  paramList[4];
		if (bytes != null)
		{
			// For "subpackage/Bundles/<platform>/ui/bag?remote=7" this leaves
			// "subpackage/Bundles/<platform>/ui/bag", which is saved as persistentDataPath +
			// "/Bundles/ui/bag".
			path = path.Substring(0, path.IndexOf("?"));
			// "subpackage/Bundles/<platform>/..." becomes "/Bundles/...", which is appended to
			// persistentDataPath.
			path = path.Replace("subpackage/Bundles/" + ResourceUtil.GetPlatformName(), "/Bundles");
			path = Application.persistentDataPath + path;
			IOUtil.CheckFileAndCreateDirWhenNeeded(path);
			//把文件存储到可下载目录
			using (var fs = new FileStream(path, FileMode.Create))
			{
				fs.Write(bytes, 0, bytes.Length); //写入资源
			}
			//继续检查是否下载完成
			if (_lastDownPanel == panelName)
			{
				downloadIndex++;
				DownloadPanel(downloadList, downloadIndex, panelName, panelData);
			}
		}
		else
		{
			// A failed file drops the whole panel: it is not opened, and the next queued panel
			// starts.
			if (panelName == _lastDownPanel)
			{
				//下载失败，继续从队列下载
				CheckQueueDownload();
			}
		}
	}

	public static void CancelDownloadPanel()
	{
		// The running chain stops after the file in flight, and the next queued panel starts.
		CheckQueueDownload();
	}
}
