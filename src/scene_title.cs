/*
 * Runs the title screen. Awake loads the sound flag from SaveData/Option.dat off Android, creating
 * the file with true when it is absent, then resets the static countdown and computes the button
 * rectangles that OnGUI draws. OnGUI recolors a fixed set of named GUIText labels, shows a sound
 * toggle that rewrites the file on each change, and offers Start, Gallery and End buttons that
 * load scene_main, load scene_gallery or quit.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class scene_title : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives this object; Awake resets it to false every time the title scene
	/// loads.
	/// </summary>
	[NonSerialized]
	public static bool bCountDown;

	/// <summary>
	/// Static like bCountDown; Awake resets it to 300.
	/// </summary>
	[NonSerialized]
	public static int iCountDown;

	public int DefScreenHeight;

	public int DefScreenWidth;

	public int DefStartBtnHeight;

	public int DefStartBtnWidth;

	public int DefGalleryBtnWidth;

	public int DefGalleryBtnHeight;

	public int DefStartBtnPosX;

	public int DefStartBtnPosY;

	public int DefGalleryBtnPosX;

	public int DefGalleryBtnPosY;

	public int DefEndBtnWidth;

	public int DefEndBtnHeight;

	public int DefEndBtnPosX;

	public int DefEndBtnPosY;

	public bool bOption_Sound;

	public scene_title()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void Awake()
	{
		BinaryReader binaryReader;
		BinaryWriter binaryWriter;
		// Default value, which is written on first run and kept on Android, where no file is used.
		bOption_Sound = true;
		if (Application.platform == RuntimePlatform.Android)
		{
		}
		else
		{
			if (!Directory.Exists("SaveData"))
			{
				Directory.CreateDirectory("SaveData");
			}
			FileStream fileStream = null;
			if (!File.Exists("SaveData/Option.dat"))
			{
				// On first run, store the default as a single byte so that later launches can read
				// it back.
				fileStream = new FileStream("SaveData/Option.dat", FileMode.Create, FileAccess.Write);
				binaryWriter = new BinaryWriter(fileStream);
				fileStream.Seek(0L, SeekOrigin.Begin);
				binaryWriter.Write(bOption_Sound);
				fileStream.Close();
			}
			else
			{
				fileStream = new FileStream("SaveData/Option.dat", FileMode.Open, FileAccess.Read);
				binaryReader = new BinaryReader(fileStream);
				fileStream.Seek(0L, SeekOrigin.Begin);
				// Reads the first byte; an empty file makes ReadBoolean throw
				// EndOfStreamException, which stops the rest of Awake.
				bOption_Sound = binaryReader.ReadBoolean();
				fileStream.Close();
			}
		}
		bCountDown = false;
		iCountDown = 300;

		// Shows the actual screen size in the stAndDebText label, for example W = 800 and H = 600
		// on two lines.
		string screenSize = "W = " + Screen.width.ToString() + "\nH = " + Screen.height.ToString();
		((GUIText) GameObject.Find("stAndDebText").GetComponent(typeof(GUIText))).text = screenSize;

		// The layout uses a 480 by 480 design area, and X centers on that width rather than on
		// Screen.width, so a 100-wide button gets X = 240 - 50 = 190.
		DefScreenHeight = 480;
		DefScreenWidth = 480;
		if (Application.platform == RuntimePlatform.Android)
		{
			DefStartBtnHeight = 50;
			DefStartBtnWidth = 100;
			DefGalleryBtnHeight = 50;
			DefGalleryBtnWidth = 100;
			DefEndBtnHeight = 50;
			DefEndBtnWidth = 100;
		}
		else
		{
			DefStartBtnHeight = 20;
			DefStartBtnWidth = 100;
			DefGalleryBtnHeight = 20;
			DefGalleryBtnWidth = 100;
			DefEndBtnHeight = 20;
			DefEndBtnWidth = 100;
		}
		DefStartBtnPosX = (DefScreenWidth / 2 - DefStartBtnWidth / 2);
		// Y is measured from the real screen height: on desktop with Screen.height 480, Start is
		// at 480 - 240 - 10 = 230, Gallery at 270 and End at 310.
		DefStartBtnPosY = (Screen.height - DefScreenHeight / 2 - DefStartBtnHeight / 2);
		DefGalleryBtnPosX = (DefScreenWidth / 2 - DefGalleryBtnWidth / 2);
		DefGalleryBtnPosY = (Screen.height - DefScreenHeight / 2 - DefGalleryBtnHeight / 2 + 40);
		DefEndBtnPosX = (DefScreenWidth / 2 - DefEndBtnWidth / 2);
		DefEndBtnPosY = (Screen.height - DefScreenHeight / 2 - DefEndBtnHeight / 2 + 80);
	}

	public virtual void OnMouseDown()
	{
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.white;

		// get GameObject
		GameObject resultObject = GameObject.Find("anbel");
		// Find and GetComponent run on every OnGUI call, which can happen several times per frame;
		// if a named object is missing, Find returns null and this line throws.
		GUIText label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.green;
		resultObject = GameObject.Find("anbel2");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("anbel3");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("anbel4");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("anbel5");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("stText12");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("stText13");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("stText14");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("stText15");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("ver2");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("ver3");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("ver4");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;
		resultObject = GameObject.Find("ver5");
		label = (GUIText) resultObject.GetComponent(typeof(GUIText));
		label.material.color = Color.black;

		bool oldSound;
		FileStream fileStream;
		// The sound button sits at x 334 and y Screen.height - 68, so the bottom of its 20-pixel
		// height is 48 pixels above the screen's bottom edge.
		int soundBtnX = 334;
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android gets no toggle, and sound is forced on at each call.
			bOption_Sound = true;
		}
		else
		{
			// Take a snapshot before drawing the button, so a click shows up as a change and
			// triggers exactly one file write.
			oldSound = bOption_Sound;
			if (!bOption_Sound)
			{
				if (GUI.Button(new Rect(soundBtnX, Screen.height - 48 - 20, 100f, 20f), "Sound Off"))
				{
					bOption_Sound = true;
				}
			}
			else if (GUI.Button(new Rect(soundBtnX, Screen.height - 48 - 20, 100f, 20f), "Sound On"))
			{
				bOption_Sound = false;
			}
			if (oldSound != bOption_Sound)
			{
				if (Application.platform != RuntimePlatform.Android)
				{
					if (!Directory.Exists("SaveData"))
					{
						Directory.CreateDirectory("SaveData");
					}
					// OpenOrCreate does not truncate the file; seeking to 0 and writing one byte
					// overwrites the stored boolean in place.
					fileStream = new FileStream("SaveData/Option.dat", FileMode.OpenOrCreate, FileAccess.Write);
					BinaryWriter binaryWriter = new BinaryWriter(fileStream);
					fileStream.Seek(0L, SeekOrigin.Begin);
					binaryWriter.Write(bOption_Sound);
					fileStream.Close();
				}
			}
		}

		if (GUI.Button(new Rect(DefStartBtnPosX, DefStartBtnPosY, DefStartBtnWidth, DefStartBtnHeight), "Start"))
		{
			Application.LoadLevel("scene_main");
		}
		if (GUI.Button(new Rect(DefGalleryBtnPosX, DefGalleryBtnPosY, DefGalleryBtnWidth, DefGalleryBtnHeight), "Gallery"))
		{
			Application.LoadLevel("scene_gallery");
		}
		if (GUI.Button(new Rect(DefEndBtnPosX, DefEndBtnPosY, DefEndBtnWidth, DefEndBtnHeight), "End"))
		{
			Application.Quit();
		}
	}
}
