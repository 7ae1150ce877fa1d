using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Survives scene loads so both canvases reach the same instance through Instance.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial()
    {
        Advertisement.Show();
    }
}
