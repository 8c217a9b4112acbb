using UnityEngine;

public static class utilMy
{
	//screens of up to 7 inches across are phones, larger ones tablets
	public static bool isPhone(float width, float height, float dpi)
	{
		float inches = Mathf.Sqrt(width * width + height * height) / dpi;
		Debug.Log("screen size in inches : " + inches);
		return inches < 7f;
	}
}
