using System;
using UnityEngine;

namespace TordeRel.CloudStorage
{
	public class CloudContext
	{
		public CloudStorageConfiguration configuration;
		public ICloud cloud;
		// How often a cloud operation is attempted before it is given up.
		public int tries;

		public CloudContext(CloudStorageConfiguration configuration, ICloud cloud, int tries)
		{
			this.configuration = configuration;
			this.cloud = cloud;
			this.tries = tries;
		}

		// Runs a cloud operation up to 'tries' times; false when every attempt failed.
		internal bool Try(string description, Action operation)
		{
			for (int attempt = 1; attempt <= tries; attempt++)
			{
				try
				{
					operation();
					return true;
				}
				catch (Exception exception)
				{
					Debug.LogWarning("CloudStorage: Could not " + description + " (attempt " + attempt + " of " + tries + "): " + exception.Message);
				}
			}
			return false;
		}
	}
}
