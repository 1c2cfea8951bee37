/*
 * Contract for switching the app to one of eight named levels, plus a LeaveLevel signal that
 * callers can subscribe to.
 */
using Peldevio;
using Peldevio.Levels;
using Peldevio.Signals;
using UnityEngine;
using Utils.Screens;

namespace Services
{
	public interface ILevelLoader
	{
		Signal LeaveLevel { get; }

		void LoadMain();
		void LoadCommunicationError();
		void LoadGameOver();
		void LoadVersionMismatch();
		void LoadDownload();
		void LoadSignin();
		void LoadDashboard();
		void LoadOfflineMode();
	}
}
