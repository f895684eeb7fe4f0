/*
 * Reads the screen's size and density at startup to describe and classify the device. Awake
 * records the device model, writes a multi-line hardware summary into sysInfo, which must be
 * assigned, and runs the dpi-based quality check that sets enableLOD. Start then reads Android's
 * display metrics through JNI calls and writes the tablet flag into the GlobalFunctions singleton,
 * so that singleton must exist by then. GlobalFunctions reads that flag when choosing banner and
 * interstitial ad units.
 */
using UnityEngine;

public class DeviceManager : MonoBehaviour {

	[System.NonSerialized]
	public static DeviceManager  DeviceControl ;
	
	[HideInInspector]
	public string deviceType;
	
	[HideInInspector]
	public object deviceRes;

	[HideInInspector]
	public bool isTab;

	public GUIText sysInfo;
	public float globalUIRatio;
	public bool enableLOD;


	void  Awake (){
		deviceType = SystemInfo.deviceModel;
		enableLOD = false;
		globalUIRatio = 1;
		DeviceInfo ();
		AndroidDevices ();
	}

	public void checkForDevice()
	{
		var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var displayMetricsClass = new AndroidJavaClass("android.util.DisplayMetrics");
		var displayMetricsObj = new AndroidJavaObject("android.util.DisplayMetrics");
		var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
		var windowManager = unityActivity.Call<AndroidJavaObject>("getWindowManager");
		var display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics",displayMetricsObj);
		
		float  density=displayMetricsObj.Get<float>("density");
		int densityDpi=displayMetricsObj.Get<int>("densityDpi");
		int heightPixels=displayMetricsObj.Get<int>("heightPixels");
		int widthPixels=displayMetricsObj.Get<int>("widthPixels");
		float scaledDensity=displayMetricsObj.Get<float>("scaledDensity");
		float xdpi=displayMetricsObj.Get<float>("xdpi");
		float ydpi=displayMetricsObj.Get<float>("ydpi");
		
		float xinchesToImage = widthPixels/xdpi;
		float yinchesToImage = heightPixels/ydpi;
		
		// The diagonal in inches comes from pixels over per-axis dpi. For example, 1080 by 1920
		// pixels at 400 dpi gives 2.7 and 4.8 inches, about 5.5 diagonally, which stays under the
		// 6-inch tablet limit below.
		double CorrectScreenSizeInInches = Mathf.Sqrt(Mathf.Pow(xinchesToImage,2)+Mathf.Pow(yinchesToImage,2));
		
		if(!(CorrectScreenSizeInInches <= 6.0f))
		{
			GlobalFunctions.GameControl.isTab = true;
		}
		else
		{
			GlobalFunctions.GameControl.isTab = false;
		}
		
	}

	void Start ()
	{
		checkForDevice();
	}

	// Update is called once per frame
	void  Update (){

	}

	public double  PhysicalSize (){
		// Uses Unity's single dpi value for both axes, unlike checkForDevice, which reads separate
		// x and y dpi from the display metrics.
		float X = Screen.width / Screen.dpi;
		float Y  = Screen.height / Screen.dpi;
		return Mathf.Sqrt(Mathf.Pow(X, 2) + Mathf.Pow(Y, 2));
	}

	public void AndroidDevices()
	{
		bool isNexus = false;
		
		double corrSize = PhysicalSize();

		if(corrSize > 5.5f){
			isNexus = true;

			QualityDefines();
		}
		else{
			isNexus = false;
			QualityDefines();
		}
	}
	
	public void  DeviceInfo (){
		double corrSize = PhysicalSize();
		sysInfo.text = "Device: " + deviceType + "\n" + "Dpi: " + Screen.dpi + "\n" + "Size: " + corrSize + "\n" + "Resolution: " + Screen.width + "x" + Screen.height + "\n" + "OS: " + SystemInfo.operatingSystem + "\n" + "ShaderModel: " + SystemInfo.graphicsShaderLevel + "\n" + "GraphicsCard: " + SystemInfo.graphicsDeviceName + "\n" + "GraphicsMemory: " + SystemInfo.graphicsMemorySize + "\n" + "Processor: " + SystemInfo.processorType + "\n" + "Cores: " + SystemInfo.processorCount;
	}

	public bool QualityDefines()
	{
		
		// Rounding first means a reported 240.4 dpi counts as 240 and passes the check.
		if (Mathf.Round(Screen.dpi) <= 240)
		{
			enableLOD = true;
		}
		else
		{
			enableLOD = false;
		}

		enableLOD = false;
		
		return enableLOD;
	}
	
	
	

}
