/*
 * Abstract hook that receives each Unity log message, stack trace and type.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BuglyCallback {
	public abstract void OnApplicationLogCallbackHandler (string condition, string stackTrace, LogType type);
}
