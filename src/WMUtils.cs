using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class WMUtils {
	
	// Convert a float time into a minutes:seconds.tenths string
	public static string convertFloatToTimeString(float pTime) {

		int mins =Mathf.FloorToInt(pTime/60);
		pTime-=mins*60;
		int secs = Mathf.FloorToInt(pTime);
		pTime-=secs;
		int tenthsOfSec = Mathf.FloorToInt(pTime*10);

		string timeString = 
			((mins<10)?"0":string.Empty) + mins + ":" +
			((secs<10)?"0":string.Empty) + secs + "." + 
			tenthsOfSec;
		return timeString;
	}

	#region Device Checks
	public static bool isIPad() {
		bool isIPadResult = false;

#if UNITY_IPHONE
		string deviceModel = UnityEngine.iOS.Device.generation.ToString();
		isIPadResult = deviceModel.IndexOf("iPad")>=0;
#endif

		return isIPadResult;
	}

	public static bool isLowQualityDevice() {

		return true;
	}
	#endregion

	#region Arrays

	public static bool addStringToArrayWithoutDuplicates(string pString, List<string> pArray) {
		foreach(string item in pArray) {
			if(item==pString) {
				return false;
			}
		}

		pArray.Add(pString);
		
		return true;
	}

	public static List<string> removeDuplicatesFromStringArray(List<string> pArray) {
		List<string> newArray = new List<string>();
		foreach(string item in pArray) {
			addStringToArrayWithoutDuplicates(item,newArray);
		}
		return newArray;
	}

	public static T[] shuffleArray<T>(T[] pArray) {
		T temp;
		int randomIndex;
		int i = pArray.Length;
		while(--i>=0) {
			randomIndex = (int)System.Math.Floor(SoltaRa.instance.random.getRandomFloat(0f,1f)*(i+1));
	
			temp = pArray[randomIndex];
			pArray[randomIndex] = pArray[i];
			pArray[i] = temp;
		}

		return pArray;
	}

	#endregion

	#region Enum Utils

	public static T[] getEnumList <T>() {
		return System.Enum.GetValues(typeof(T)) as T[];
	}

	public static string[] getEnumNames <T>() {
		T[] eT = getEnumList <T>();
		string[] names = new string[eT.Length];
		for (int i=0; i<names.Length; i++) {
			names[i] = eT[i].ToString();
		}
		eT = null;
		return names;
	}

	public static T stringToEnum<T>(string pString, bool pLog = false) {
		if(pString.Length<1) {
			return default(T);
		}

		try {
			return (T)System.Enum.Parse(typeof(T), pString);
		} catch(System.ArgumentException) {
			if(pLog) {
				Debug.Log("[WMUtils](stringToEnum) No enum of type "+typeof(T)+" named \"" + pString + "\"");
			}
			return default(T);
		}
	}
	#endregion

	public static void normalizeCameraToSize(Camera pCamera, int pPixelsPerMeter=100) {
		pCamera.orthographicSize = Mathf.Floor(280f/pPixelsPerMeter);
		Debug.Log("NORMALIZING CAMERA: "+pCamera.gameObject.name+" : "+pCamera.orthographicSize);
	}

	#region Angles
	public static float getAngleFromVector(Vector3 vector) {
		return Mathf.Atan2(vector.y, vector.x)*180/Mathf.PI;
	}

	public static float getAngleFromVector(Vector2 vector) {
		return Mathf.Atan2(vector.y, vector.x)*180/Mathf.PI;
	}
	#endregion


	#region Date Comparisons

	public static bool isSameDay(System.DateTime pDatetime1, System.DateTime pDatetime2) {
		return pDatetime1.Year==pDatetime2.Year && pDatetime1.Month==pDatetime2.Month && pDatetime1.Day==pDatetime2.Day;
	}

	public static bool isYesterday(System.DateTime pTestDate) {
		System.DateTime yesterday = System.DateTime.Now.AddDays(-1);
		return isSameDay(yesterday,pTestDate);
	}

	public static bool isToday(System.DateTime pTestDate) {
		return isSameDay(System.DateTime.Now,pTestDate);
	}
	#endregion

	#region XML

	public static XmlDocument createXml(string pText) {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		if(pText.Length<1) {
			Debug.Log ("[WMUtils](createXml) No content in string");
			return null ;
		}
		xml.LoadXml(pText);
		return xml;
	}
	#endregion

	#region Misc
	public static bool arrayContains<T>(T[] pArray, T pElement) {
		foreach(T element in pArray) {
			if(element.Equals(pElement)) {
				return true;
			}
		}
		return false;
	}
	#endregion
}
