/*
 * Tracks how close one egg is to hatching. currentTap counts down from
 * dataholder.necessaryTapForID[typeID], and each tap also adds to a running "totalTap" in
 * PlayerPrefs and pushes the rigidbody. eggUpdate pulls the egg toward a target object. Crack
 * textures for ten egg types at five stages are loaded from Resources.
 */
using UnityEngine;

public class eggPet {

    public int typeID;
    public int necessaryTap;
    public int currentTap;
    public Rigidbody eggRigidbody;
    public GameObject eggGO;
    private float gravity = -9.8f;
    private Vector3 targetpos;
    private Material eggMaterial;
    public Texture[][] dinoEggTextures;
    private GameObject myTargetGO;

    public bool tapActive;

    public int totalTap;

    public eggPet(int type, GameObject go, GameObject targetGO, int cT = -1) {
        totalTap = PlayerPrefs.GetInt("totalTap", 0);
        typeID = type;
        necessaryTap = dataholder.necessaryTapForID[typeID];
        if (cT == -1)
            currentTap = necessaryTap;
        else
            currentTap = cT;
        eggRigidbody = go.GetComponent<Rigidbody>();
        eggGO = go;
        targetpos = targetGO.transform.position;
        myTargetGO = targetGO;
        dinoEggTextures = new Texture[10][];
        for (int i = 0; i < 10; i++) {
            dinoEggTextures[i] = new Texture[5];
            for (int o = 0; o < 5; o++) {
                dinoEggTextures[i][o] = Resources.Load("eggs/egg" + i + "/egg" + i + "_" + o) as Texture;
            }
        }
    }

    /// <summary>
    /// Stage 0 covers the first 10 taps, then each quarter of the remaining taps adds a stage, up
    /// to 4. With necessaryTap 110 and 50 taps done, (40/100)/0.25+1 = 2.6, which gives stage 2.
    /// </summary>
    int textureIndexForCurrentTap() {
        int inputi = necessaryTap - currentTap;
        if (inputi < 10)
            return 0;
        float num = (float)(inputi - 10) / (float)(necessaryTap - 10);
        return Mathf.Min(4, (int)((num / 0.25f) + 1));
    }

    public void tapEvent(int allvalue, bool withoutSound = false, bool lite = false) {
        totalTap = PlayerPrefs.GetInt("totalTap", 0) + allvalue;
        PlayerPrefs.SetInt("totalTap", totalTap);

        // A lite tap only adds to the running total and leaves the egg untouched.
        if (lite) return;
        
        currentTap = currentTap - allvalue;
        eggRigidbody.AddForce(Quaternion.Euler(UnityEngine.Random.Range(0, 0), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)) * new Vector3(0, 2000f, 0));
        if (currentTap < 1)
            currentTap = 0;
        if (!withoutSound)
            soundScript.playSound(soundScript.soundTypes.tap);
    }
    public void eggUpdate()
    {

        targetpos = myTargetGO.transform.position;
        // The pull grows with the distance to the target and is scaled by frame time.
        eggRigidbody.AddForce((targetpos - eggRigidbody.gameObject.transform.position) * 4000f * Time.deltaTime);
    }
}
