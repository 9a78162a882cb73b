/*
 * Exposes the server big version held by the VersionUpdate singleton.
 */
using UnityEngine;

public class ResourceVersion{

	public ResourceVersion() {

	}
	public static string Server {
		get { return Singleton<VersionUpdate>.instance.Server_Version.BigVersion; }
	}
}
