/*
 * Drives a recolor panel for a creature: LoadDNAPalette copies eight color pairs from the shared
 * camera manager into swatch images, and each Set method applies one pair to that manager's
 * DinoMaterial, records the skin and spawns a particle effect. The paid variants first check the
 * diamond balance held by appodeals, then deduct, refresh and save it, or play a gem panel
 * animation when the balance is short. _KenelManager is the shared target: LoadDinoName points it
 * at gs.currentView and SetDNAParticleOnce at gs.currentNewDino, so one of them must run before
 * any Set method. spawnedFx tracks the current effect, destroyed before each replacement and on
 * close.
 */
using UnityEngine;
using AnimationOrTween;
using UnityEngine.UI;
using DG.Tweening;
using ArabicSupport;
using UnityEngine.SceneManagement;
using Stores;

public class KenelPanelController : MonoBehaviour {

	[Header ("Misc")]
	public GameObject DNAPanel;
	public Animation panelAnim;
	public gameScript gs;
	public AppodealScript appodeals;
	public Text currentDinoName;
	public GameObject DNAfx;
	public Animation gemPanelAnim;
	public GameObject[] SkinButtons;

	[Header ("Dynamic")]
	public KenelCameraManager _KenelManager;

	public GameObject spawnedFx;

	[Header ("DNA1 - Free")]
	public Image dna1Color1;
	public Image dna1Color2;
	public Button DNA1Button;
	
	[Header ("DNA2 - Free")]
	public Image dna2Color1;
	public Image dna2Color2;
	public Button DNA2Button;
	
	[Header ("DNA3 - Free")]
	public Image dna3Color1;
	public Image dna3Color2;
	public Button DNA3Button;
	
	[Header ("DNA4 - Free")]
	public Image dna4Color1;
	public Image dna4Color2;
	public Button DNA4Button;
	
	[Header ("DNA5 - Paid")]
	public Image dna5Color1;
	public Image dna5Color2;
	public Button DNA5Button;
	
	[Header ("DNA6 - Paid")]
	public Image dna6Color1;
	public Image dna6Color2;
	public Button DNA6Button;
	
	[Header ("DNA7 - Paid")]
	public Image dna7Color1;
	public Image dna7Color2;
	public Button DNA7Button;
	
	[Header ("DNA8 - Paid")]
	public Image dna8Color1;
	public Image dna8Color2;
	public Button DNA8Button;

	/// <summary>
	/// Diamonds charged per paid skin; with a price of 2, a balance of 3 leaves 1 after purchase,
	/// while a balance of 1 is refused.
	/// </summary>
	private int skinPrice = 2;



	void Start () 
	{
		// Hides this object on its first enabled frame; CloseDinoName hides it the same way.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void LoadDNAPalette()
	{
		DNAPanel.gameObject.SetActive(true);
		panelAnim.Play("panelShow");

		// Index 0 feeds the main color swatch and index 1 the specular swatch, so every skin array
		// needs at least two entries.
		dna1Color1.color = _KenelManager.FreeSkin1[0];
		dna1Color2.color = _KenelManager.FreeSkin1[1];
		
		dna2Color1.color = _KenelManager.FreeSkin2[0];
		dna2Color2.color = _KenelManager.FreeSkin2[1];

		dna3Color1.color = _KenelManager.FreeSkin3[0];
		dna3Color2.color = _KenelManager.FreeSkin3[1];

		dna4Color1.color = _KenelManager.FreeSkin4[0];
		dna4Color2.color = _KenelManager.FreeSkin4[1];

		dna5Color1.color = _KenelManager.PaidSkin5[0];
		dna5Color2.color = _KenelManager.PaidSkin5[1];

		dna6Color1.color = _KenelManager.PaidSkin6[0];
		dna6Color2.color = _KenelManager.PaidSkin6[1];

		dna7Color1.color = _KenelManager.PaidSkin7[0];
		dna7Color2.color = _KenelManager.PaidSkin7[1];

		dna8Color1.color = _KenelManager.PaidSkin8[0];
		dna8Color2.color = _KenelManager.PaidSkin8[1];

	}

	public void SetDNAParticleOnce()
	{
		// Retargets the Set methods at the newly added creature instead of the viewed one.
		_KenelManager = gs.currentNewDino;
		
		// No particeSelfDestroy is added here; the instance is removed through spawnedFx by
		// LoadDinoName, ClosePanel or the next effect.
		Destroy(spawnedFx);
		// Rotated -90 degrees on x and parented to the spawn point so the effect follows the
		// creature.
		spawnedFx = Instantiate(DNAfx, gs.currentNewDino.particleSpawn.transform.position, Quaternion.Euler(-90,0,0)) as GameObject;
		spawnedFx.transform.parent = gs.currentNewDino.particleSpawn.transform;
	}
	
	public void SpawnParticle()
	{
		// The previous instance is destroyed before spawnedFx is replaced, so none is left behind.
		Destroy(spawnedFx);
		spawnedFx = Instantiate(DNAfx, gs.currentView.particleSpawn.transform.position, Quaternion.Euler(-90,0,0)) as GameObject;
		spawnedFx.transform.parent = gs.currentView.particleSpawn.transform;

		// Unlike SetDNAParticleOnce, this instance gets a self-destroy component.
		spawnedFx.AddComponent<particeSelfDestroy>();
	}

	public void LoadDinoName()
	{
		_KenelManager = gs.currentView;

		// The key is built from the selected station, so station 3 reads "Dino3name".
		currentDinoName.text = PlayerPrefs.GetString("Dino" + gs.selectedStation + "name");

		Destroy(spawnedFx);
		// Clearing the field drops the reference to the destroyed instance so later code does not
		// hold it.
		spawnedFx = null;
	}

	public void ClosePanel()
	{
		panelAnim.Play("panelHide");
		Destroy(spawnedFx);
		spawnedFx = null;

		// Only the gs reference is cleared; _KenelManager can still point at the same creature.
		gs.currentNewDino = null;
	}

	public void CloseDinoName()
	{
		_KenelManager = null;
		gameObject.SetActive(false);
	}


	public void SetFreeSkin1()
	{
		// Colors are read back from the swatch images, not from the manager arrays, so
		// LoadDNAPalette must have run or the swatches' existing colors are applied.
		_KenelManager.DinoMaterial.color = dna1Color1.color;
		_KenelManager.DinoMaterial.SetColor("_SpecColor", dna1Color2.color);
		_KenelManager.isColored = true;
		_KenelManager.currentSkin = "FreeSkin1";

		SpawnParticle();
	}
	
	public void SetFreeSkin2()
	{
		_KenelManager.DinoMaterial.color = dna2Color1.color;
		_KenelManager.DinoMaterial.SetColor("_SpecColor", dna2Color2.color);
		_KenelManager.isColored = true;
		_KenelManager.currentSkin = "FreeSkin2";

		SpawnParticle();
	}

	public void SetFreeSkin3()
	{
		_KenelManager.DinoMaterial.color = dna3Color1.color;
		_KenelManager.DinoMaterial.SetColor("_SpecColor", dna3Color2.color);
		_KenelManager.isColored = true;
		_KenelManager.currentSkin = "FreeSkin3";

		SpawnParticle();
	}

	public void SetFreeSkin4()
	{
		_KenelManager.DinoMaterial.color = dna4Color1.color;
		_KenelManager.DinoMaterial.SetColor("_SpecColor", dna4Color2.color);
		_KenelManager.isColored = true;
		_KenelManager.currentSkin = "FreeSkin4";

		SpawnParticle();

	}



	public void SetPaidSkin1()
	{
		// The test is strict, so a balance exactly equal to the price passes: 2 diamonds buy a
		// skin and leave 0.
		if(appodeals.diamonds < skinPrice)
		{
			Debug.Log("TODO: not enough diamond");
			gemPanelAnim.Play("gemPanelAnim");
		}
		else
		{
			// The balance is deducted, shown and saved before the color is applied.
			appodeals.diamonds -= skinPrice;
			appodeals.RefreshDiamondGUI();
			appodeals.SaveDiamonds();


			_KenelManager.DinoMaterial.color = dna5Color1.color;
			_KenelManager.DinoMaterial.SetColor("_SpecColor", dna5Color2.color);
			_KenelManager.isColored = true;
			// Paid skin names count from 1 while their swatches are 5 to 8, so PaidSkin1 uses the
			// dna5 pair.
			_KenelManager.currentSkin = "PaidSkin1";

			SpawnParticle();
		}
	}

	public void SetPaidSkin2()
	{
		if(appodeals.diamonds < skinPrice)
		{
			Debug.Log("TODO: not enough diamond");
			gemPanelAnim.Play("gemPanelAnim");
		}
		else
		{
			appodeals.diamonds -= skinPrice;
			appodeals.RefreshDiamondGUI();
			appodeals.SaveDiamonds();
			
			
			_KenelManager.DinoMaterial.color = dna6Color1.color;
			_KenelManager.DinoMaterial.SetColor("_SpecColor", dna6Color2.color);
			_KenelManager.isColored = true;
			_KenelManager.currentSkin = "PaidSkin2";

			SpawnParticle();
		}
	}

	public void SetPaidSkin3()
	{
		if(appodeals.diamonds < skinPrice)
		{
			Debug.Log("TODO: not enough diamond");
			gemPanelAnim.Play("gemPanelAnim");
		}
		else
		{
			appodeals.diamonds -= skinPrice;
			appodeals.RefreshDiamondGUI();
			appodeals.SaveDiamonds();
			
			
			_KenelManager.DinoMaterial.color = dna7Color1.color;
			_KenelManager.DinoMaterial.SetColor("_SpecColor", dna7Color2.color);
			_KenelManager.isColored = true;
			_KenelManager.currentSkin = "PaidSkin3";

			SpawnParticle();
		}
	}

	public void SetPaidSkin4()
	{
		if(appodeals.diamonds < skinPrice)
		{
			Debug.Log("TODO: not enough diamond");
			gemPanelAnim.Play("gemPanelAnim");
		}
		else
		{
			appodeals.diamonds -= skinPrice;
			appodeals.RefreshDiamondGUI();
			appodeals.SaveDiamonds();
			
			
			_KenelManager.DinoMaterial.color = dna8Color1.color;
			_KenelManager.DinoMaterial.SetColor("_SpecColor", dna8Color2.color);
			_KenelManager.isColored = true;
			_KenelManager.currentSkin = "PaidSkin4";

			SpawnParticle();
		}


	}

	/// <summary>
	/// Hides the first four entries of SkinButtons; the array needs at least four elements.
	/// </summary>
	public void DisableSkins()
	{
		SkinButtons[0].gameObject.SetActive(false);
		SkinButtons[1].gameObject.SetActive(false);
		SkinButtons[2].gameObject.SetActive(false);
		SkinButtons[3].gameObject.SetActive(false);
	}
}
