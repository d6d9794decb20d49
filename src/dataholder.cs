using UnityEngine;

public class dataholder {
    /// <summary>
    /// Durations are in minutes. 1440 is one day.
    /// </summary>
    static public int tapMultiDurationMin = 30;
    static public int starterTapMultiDurarionMin = 1440;

    static public string notificationTitle = "JURASSICPET";
    static public string[] notificationTexts = new string[]
    {
        "Your BOOSTER is out, SPIN again to kick it back!",
        "New Daily Bonus has arrived and waiting for you! Pick it up now!"
    };
    //0 not going to happen
    //1 10 cups spin reach 100
    //2 20 cups spin reach 2 000
    //3 40 cups spin reach 15 000
    //4 100 cups spin reach 35 000
    //5 100 cups spin reach 65 000
    //6 150 cups spin reach 90 000
    //7 100 cups spin reach 150 000
    //8 100 cups spin reach 500 000
    //9 100 cups spin reach 1 000 000
    static public int[] necessaryTapForID = new int[] {
        999999999,
        100,
        2000,
        15000,
        35000,
        65000,
        90000,
        150000,
        500000,
        1000000
    };

    /// <summary>
    /// RGB components are divided by 255 into 0..1.
    /// </summary>
    static public Color autoTapColor = new Color( 255f / 255f,  169f / 255f,  191f / 255f);
    static public Color userTapColor = new Color(200f / 255f, 200f / 255f, 200f / 255f);

    static public int[] hpChangeInMin = new int[]
    { 0,
	1,
	2,
	4,
	1,
	3,
	2,
	4,
	1,
	3,
	2
	};

    static public string iOSAppKey = "YOUR_IOS_APPODEAL_APP_KEY";
    static public string AndroidAppKey = "YOUR_ANDROID_APPODEAL_APP_KEY";
}
