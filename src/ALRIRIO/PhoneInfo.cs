/*
 * Holds device details; isIpv4 starts true, and SocketConnection.Connect reads it to choose an
 * IPv4 or IPv6 socket.
 */
using UnityEngine;

namespace ALRIRIO
{
	[XLua.LuaCallCSharp]
	[XLua.Hotfix]
	public class PhoneInfo
	{
		public string model;
		public string systemVersion;
		public string uid;
		public int availableMemory;
        public bool isIpv4;

		public PhoneInfo()
		{
            isIpv4 = true;
        }
	}
}
