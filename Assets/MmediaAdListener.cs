using UnityEngine;

/// <summary>
/// Simple script that demonstrates the usage of the MmediaAd Library wrapper.
/// </summary>
public class MmediaAdListener : MonoBehaviour
{
	/// <summary>
	/// Enables debug statements.
	/// </summary>
	private bool _debug = true;

	/// <summary>
	/// Initializes the <see cref="MmediaAd"/> singleton instance.
	/// </summary>
	void Awake()
	{
		//prevent the GameObject from destroying on scene loads.
		DontDestroyOnLoad(this);

		//initialize the singleton instance.
		MmediaAd.Instance();
	}

	void OnEnable()
	{
		//register to receive notifications for all iOS ad events.
		MmediaAdAgent.OnReceiveAd += OnReceiveAd;
		MmediaAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		MmediaAdAgent.OnPresentScreen += OnPresentScreen;
		MmediaAdAgent.OnDismissScreen += OnDismissScreen;
		MmediaAdAgent.OnLeaveApplication += OnLeaveApplication;

		//register to receive notifications for all Interstitial events.
		MmediaAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		MmediaAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		MmediaAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		MmediaAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		MmediaAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;

		//register to receive notifications for all Prestitial events.
		MmediaAdAgent.OnReceiveAdPrestitial += OnReceiveAdPrestitial;
		MmediaAdAgent.OnFailedToReceiveAdPrestitial += OnFailedToReceiveAdPrestitial;
		MmediaAdAgent.OnPresentScreenPrestitial += OnPresentScreenPrestitial;
		MmediaAdAgent.OnDismissScreenPrestitial += OnDismissScreenPrestitial;
		MmediaAdAgent.OnLeaveApplicationPrestitial += OnLeaveApplicationPrestitial;

		//register to receive notifications for all Android ad events.
		MmediaAdAgent.OnAdShown += OnAdShown;
		MmediaAdAgent.OnAdHidden += OnAdHidden;
	}

	void OnDisable()
	{
		//unregister to receive notifications for all iOS ad events.
		MmediaAdAgent.OnReceiveAd -= OnReceiveAd;
		MmediaAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		MmediaAdAgent.OnPresentScreen -= OnPresentScreen;
		MmediaAdAgent.OnDismissScreen -= OnDismissScreen;
		MmediaAdAgent.OnLeaveApplication -= OnLeaveApplication;

		//unregister to receive notifications for all Interstitial events.
		MmediaAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		MmediaAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		MmediaAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		MmediaAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		MmediaAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;

		//unregister to receive notifications for all Prestitial events.
		MmediaAdAgent.OnReceiveAdPrestitial -= OnReceiveAdPrestitial;
		MmediaAdAgent.OnFailedToReceiveAdPrestitial -= OnFailedToReceiveAdPrestitial;
		MmediaAdAgent.OnPresentScreenPrestitial -= OnPresentScreenPrestitial;
		MmediaAdAgent.OnDismissScreenPrestitial -= OnDismissScreenPrestitial;
		MmediaAdAgent.OnLeaveApplicationPrestitial -= OnLeaveApplicationPrestitial;

		//unregister to receive notifications for all Android ad events.
		MmediaAdAgent.OnAdShown -= OnAdShown;
		MmediaAdAgent.OnAdHidden -= OnAdHidden;
	}

	#region OnReceiveAd nofification handlers
	private void OnReceiveAd()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnReceiveAd() Fired.");
		}
	}

	private void OnFailedToReceiveAd(string err)
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnFailedToReceiveAd() Fired. Error: " + err);
		}
	}

	private void OnPresentScreen()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnPresentScreen() Fired.");
		}
	}

	private void OnDismissScreen()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnDismissScreen() Fired.");
		}
	}

	private void OnLeaveApplication()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnLeaveApplication() Fired.");
		}
	}
	#endregion

	#region Interstitial notification handlers
	private void OnReceiveAdInterstitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnReceiveAdInterstitial() Fired.");
		}
	}

	private void OnFailedToReceiveAdInterstitial(string err)
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
		}
	}

	private void OnPresentScreenInterstitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnPresentScreenInterstitial() Fired.");
		}
	}

	private void OnDismissScreenInterstitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnDismissScreenInterstitial() Fired.");
		}
	}

	private void OnLeaveApplicationInterstitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnLeaveApplicationInterstitial() Fired.");
		}
	}
	#endregion

	#region Prestitial notification handlers
	private void OnReceiveAdPrestitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnReceiveAdPrestitial() Fired.");
		}
	}

	private void OnFailedToReceiveAdPrestitial(string err)
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnFailedToReceiveAdPrestitial() Fired. Error: " + err);
		}
	}

	private void OnPresentScreenPrestitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnPresentScreenPrestitial() Fired.");
		}
	}

	private void OnDismissScreenPrestitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnDismissScreenPrestitial() Fired.");
		}
	}

	private void OnLeaveApplicationPrestitial()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnLeaveApplicationPrestitial() Fired.");
		}
	}
	#endregion

	#region Android notification handlers
	private void OnAdShown()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnAdShown() Fired.");
		}
	}

	private void OnAdHidden()
	{
		if(_debug)
		{
			Debug.Log(GetType() + " - OnAdHidden() Fired.");
		}
	}
	#endregion
}
