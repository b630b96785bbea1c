// Stand-in for ClickOnce's System.Deployment.Application types, which Mono lacks (its
// System.Deployment.dll is empty). Only the members UpdateForm uses. It answers as for a program
// that was not installed by ClickOnce: IsNetworkDeployed is false and CurrentDeployment throws
// InvalidDeploymentException, so UpdateForm takes its own path (PAD file and WebClient).
using System;
using System.ComponentModel;

namespace System.Deployment.Application
{
	#region ApplicationDeployment

	/// <summary>
	/// The ClickOnce deployment of the running program. There is none here, so no instance is ever
	/// made and its instance members are never reached.
	/// </summary>
	public sealed class ApplicationDeployment
	{
		private ApplicationDeployment()
		{
		}

		/// <summary>
		/// False: the program was not installed by ClickOnce.
		/// </summary>
		public static bool IsNetworkDeployed
		{
			get { return false; }
		}

		/// <summary>
		/// Throws InvalidDeploymentException, as it does for a program not installed by ClickOnce.
		/// </summary>
		public static ApplicationDeployment CurrentDeployment
		{
			get { throw new InvalidDeploymentException("The application was not installed by ClickOnce."); }
		}

		public event CheckForUpdateCompletedEventHandler CheckForUpdateCompleted;
		public event DeploymentProgressChangedEventHandler UpdateProgressChanged;
		public event AsyncCompletedEventHandler UpdateCompleted;

		public void CheckForUpdateAsync()
		{
		}

		public void CheckForUpdateAsyncCancel()
		{
		}

		public void UpdateAsync()
		{
		}

		public void UpdateAsyncCancel()
		{
		}
	}

	#endregion

	#region Event data

	public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

	/// <summary>
	/// Result of ApplicationDeployment.CheckForUpdateAsync.
	/// </summary>
	public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
	{
		private bool m_UpdateAvailable;
		private Version m_AvailableVersion;
		private long m_UpdateSizeBytes;

		internal CheckForUpdateCompletedEventArgs(Exception error, bool cancelled, object userState,
			bool updateAvailable, Version availableVersion, long updateSizeBytes)
			: base(error, cancelled, userState)
		{
			m_UpdateAvailable = updateAvailable;
			m_AvailableVersion = availableVersion;
			m_UpdateSizeBytes = updateSizeBytes;
		}

		public bool UpdateAvailable
		{
			get { return m_UpdateAvailable; }
		}

		public Version AvailableVersion
		{
			get { return m_AvailableVersion; }
		}

		public long UpdateSizeBytes
		{
			get { return m_UpdateSizeBytes; }
		}
	}

	public delegate void DeploymentProgressChangedEventHandler(object sender, DeploymentProgressChangedEventArgs e);

	/// <summary>
	/// Progress of ApplicationDeployment.UpdateAsync.
	/// </summary>
	public class DeploymentProgressChangedEventArgs : ProgressChangedEventArgs
	{
		private long m_BytesCompleted;
		private long m_BytesTotal;

		internal DeploymentProgressChangedEventArgs(int progressPercentage, object userState,
			long bytesCompleted, long bytesTotal)
			: base(progressPercentage, userState)
		{
			m_BytesCompleted = bytesCompleted;
			m_BytesTotal = bytesTotal;
		}

		public long BytesCompleted
		{
			get { return m_BytesCompleted; }
		}

		public long BytesTotal
		{
			get { return m_BytesTotal; }
		}
	}

	#endregion

	#region InvalidDeploymentException

	/// <summary>
	/// Thrown by ApplicationDeployment.CurrentDeployment when the program has no ClickOnce deployment.
	/// </summary>
	public class InvalidDeploymentException : SystemException
	{
		public InvalidDeploymentException(string message)
			: base(message)
		{
		}
	}

	#endregion
}
