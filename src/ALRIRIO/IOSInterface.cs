/*
 * Static entry points for account, payment, player info and app store actions, each taking at most
 * one string argument; the class keeps no state.
 */
using UnityEngine;

namespace ALRIRIO
{
	public class IOSInterface
	{
		public static void Init()
		{
		}

		public static void Login(string param)
		{
		}

		public static void LoginOut()
		{
		}

		public static void LoginOutWithoutRelogin()
		{
		}

		public static void Exit()
		{
		}

		public static void Pay(string payInfo)
		{
		}

		public static void UpdatePlayerInfo(string info)
		{
		}

		public static void GoAppStore()
		{
		}

		public static void CallFunction(string param)
		{
		}
	}
}
