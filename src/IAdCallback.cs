/// <summary>
/// Receives an ad's result from WLSDKManager.OnJavaCallback.
/// </summary>
public interface IAdCallback
{
    void OnAdSuccess(string position, string message);
    void OnAdFailed(string position, string message);
}
