/*
 * Keeps a single persistent object across scenes. On the first run, it writes default save data
 * into PlayerPrefs: a lock value, a time value, a description and a hint for each of twenty
 * levels. The settingsDone55 key marks seeding as done, so later launches skip it and keep
 * whatever other code has changed since. Awake keeps the single-instance rule before Start seeds,
 * and OnDestroy frees the static slot only for the registered instance.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour
{
	static GlobalGameObject instance = null;
	
	void Awake ()
	{
		// Because I don't trust scene changes
		if (instance) {
			// The return stops a duplicate from taking the static slot. Since its GameObject is
			// already destroyed, Start does not run on it.
			DestroyImmediate (gameObject);
			return;
		}

		// Keep this object alive
		DontDestroyOnLoad (gameObject);
		instance = this;
	}
	
	void Start()
	{
		// Only the key's presence is checked; its stored value of 2000 is never read. Deleting the
		// key makes the next Start rewrite every level entry, including lock values other code has
		// changed.
		if(PlayerPrefs.HasKey("settingsDone55")) 
		{
		 
		}
		else
		{
			PlayerPrefs.SetInt("settingsDone55", 2000);

			// Level 1 gets 0 and levels 2 to 20 get 1. These keys start with a lowercase "level",
			// unlike the Time, Desc and Hint keys below, and PlayerPrefs keys are case-sensitive,
			// so readers must match this spelling.
			PlayerPrefs.SetInt("level1Locked", 0);
			PlayerPrefs.SetInt("level2Locked", 1);
			PlayerPrefs.SetInt("level3Locked", 1);
			PlayerPrefs.SetInt("level4Locked", 1);
			PlayerPrefs.SetInt("level5Locked", 1);
			PlayerPrefs.SetInt("level6Locked", 1);
			PlayerPrefs.SetInt("level7Locked", 1);
			PlayerPrefs.SetInt("level8Locked", 1);
			PlayerPrefs.SetInt("level9Locked", 1);
			PlayerPrefs.SetInt("level10Locked", 1);
			PlayerPrefs.SetInt("level11Locked", 1);
			PlayerPrefs.SetInt("level12Locked", 1);
			PlayerPrefs.SetInt("level13Locked", 1);
			PlayerPrefs.SetInt("level14Locked", 1);
			PlayerPrefs.SetInt("level15Locked", 1);
			PlayerPrefs.SetInt("level16Locked", 1);
			PlayerPrefs.SetInt("level17Locked", 1);
			PlayerPrefs.SetInt("level18Locked", 1);
			PlayerPrefs.SetInt("level19Locked", 1);
			PlayerPrefs.SetInt("level20Locked", 1);
			

			// Levels 1 and 2 get 120.0, and levels 3 to 20 get 60.0.
			PlayerPrefs.SetFloat("Level1Time", 120.0f);
			PlayerPrefs.SetFloat("Level2Time", 120.0f);
			PlayerPrefs.SetFloat("Level3Time", 60.0f);
			PlayerPrefs.SetFloat("Level4Time", 60.0f);
			PlayerPrefs.SetFloat("Level5Time", 60.0f);
			PlayerPrefs.SetFloat("Level6Time", 60.0f);
			PlayerPrefs.SetFloat("Level7Time", 60.0f);
			PlayerPrefs.SetFloat("Level8Time", 60.0f);
			PlayerPrefs.SetFloat("Level9Time", 60.0f);
			PlayerPrefs.SetFloat("Level10Time", 60.0f);
			PlayerPrefs.SetFloat("Level11Time", 60.0f);
			PlayerPrefs.SetFloat("Level12Time", 60.0f);
			PlayerPrefs.SetFloat("Level13Time", 60.0f);
			PlayerPrefs.SetFloat("Level14Time", 60.0f);
			PlayerPrefs.SetFloat("Level15Time", 60.0f);
			PlayerPrefs.SetFloat("Level16Time", 60.0f);
			PlayerPrefs.SetFloat("Level17Time", 60.0f);
			PlayerPrefs.SetFloat("Level18Time", 60.0f);
			PlayerPrefs.SetFloat("Level19Time", 60.0f);
			PlayerPrefs.SetFloat("Level20Time", 60.0f);
			
		
			// The descriptions are stored as save data, so edits to this text reach only fresh
			// installs or saves whose settingsDone55 key was removed.
			PlayerPrefs.SetString("Level1Desc", "THIS IS A TUTORIAL MISSION. YOUR MISSION IS TO TAKE OUT ONE TARGET.");
			PlayerPrefs.SetString("Level2Desc", "THIS IS THE SECOND TUTORIAL MISSION. YOUR MISSION IS TO TAKE OUT BOTH THE TARGETS ON THE SIDEWALK.");
			PlayerPrefs.SetString("Level3Desc", "YOUR TARGET IS A WANTED MAN. DO NOT LET HIM GET AWAY.");
			PlayerPrefs.SetString("Level4Desc", "YOUR TARGET IS LEAKING SENSITIVE INFORMATION OVER THE PHONE. TAKE HIM OUT BEFORE HE FINISHES HIS CALL.");
			PlayerPrefs.SetString("Level5Desc", "YOUR TARGET IS A MOB BOSS AND IS WANTED BY THE POLICE FOR MANY CRIMES.");
			PlayerPrefs.SetString("Level6Desc", "THERE IS A SNIPER LOSE IN THE CITY TARGETTING INNOCENT CIVILIANS. TAKE HIM OUT BEFORE HE HURTS MORE CIVILIANS.");
			PlayerPrefs.SetString("Level7Desc", "YOUR TARGET IS CARRYING SENSITIVE INFORMATION THAT MUST NOT GET INTO THE WRONG HANDS.");
			PlayerPrefs.SetString("Level8Desc", "TWO SNIPERS ARE TARGETTING INNOCENT CIVILIANS IN THE CITY. TAKE THEM OUT BEFORE THEY HURT CIVILIANS.");
			PlayerPrefs.SetString("Level9Desc", "YOUR TARGET IS LEAKING INFORMATION TO YOUR EMPLOYER'S COMPETITOR. TAKE HER OUT BEFORE IT'S TOO LATE.");
			PlayerPrefs.SetString("Level10Desc", "THE MOB BOSS IS LEAVING AFTER ATTENDING A VERY IMPORTANT MEETING. TAKE HIM OUT BEFORE HE LEAVES.");
			PlayerPrefs.SetString("Level11Desc", "YOUR TARGET IS GOING TO COLLECT SOME SENSITIVE INFORMATION. TAKE HIM OUT BEFORE HE GETS TO IT.");
			PlayerPrefs.SetString("Level12Desc", "THERE IS A BOMB PLANTED IN THE CITY AND THE BOMBER COULD DETONATE THE BOMB AT ANYTIME. IDENTIFY THE BOMBER AND TAKE HIM OUT.");
			PlayerPrefs.SetString("Level13Desc", "ONE OF THE CRIMINALS IS TRYING TO ESCAPE THE COPS BY DRESSING UP AS ONE. IDENTIFY THE CRIMINAL AND TAKE HIM OUT.");
			PlayerPrefs.SetString("Level14Desc", "THE TARGET IS CARRYING WEAPONS WHICH COULD BE USED TO HURT LOTS OF PEOPLE. IDENTIFY HIM AND TAKE HIM OUT.");
			PlayerPrefs.SetString("Level15Desc", "TWO ROBBERS ARE TRYING TO GET AWAY AFTER COMMITTING A ROBBERY. STOP THEM BEFORE THEY GET AWAY.");
			PlayerPrefs.SetString("Level16Desc", "THERE IS A SNIPER LOSE IN THE CITY TARGETTING INNOCENT CIVILIANS. TAKE HIM OUT BEFORE HE HURTS MORE CIVILIANS.");
			PlayerPrefs.SetString("Level17Desc", "YOUR TARGET IS TRYING TO LEAVE THE CITY WITH VERY IMPORTANT INFORMATION.");
			PlayerPrefs.SetString("Level18Desc", "YOUR TARGET IS LEAKING INFORMATION TO YOUR EMPLOYER'S COMPETITOR. TAKE HER OUT BEFORE IT'S TOO LATE.");
			PlayerPrefs.SetString("Level19Desc", "TWO SNIPERS ARE TARGETTING INNOCENT CIVILIANS IN THE CITY. TAKE THEM OUT BEFORE THEY HURT CIVILIANS.");
			PlayerPrefs.SetString("Level20Desc", "YOUR TARGET IS A MOB BOSS AND IS WANTED BY THE POLICE FOR MANY CRIMES.");
			
			
			// The hints are keyed by level number like the descriptions. Several levels share the
			// same text as another level.
			PlayerPrefs.SetString("Level1Hint", "THE TARGET IS WEARING A BLACK SUIT.");
			PlayerPrefs.SetString("Level2Hint", "ONE OF THE TARGET IS WEARING A PINK SHIRT. THE OTHER TARGET IS WEARING A BLUE SHIRT.");
			PlayerPrefs.SetString("Level3Hint", "THE TARGET IS WAITING AT THE BUS STOP.");
			PlayerPrefs.SetString("Level4Hint", "THE TARGET WILL BE TALKING OVER THE PHONE.");
			PlayerPrefs.SetString("Level5Hint", "THE TARGET WILL BE PROTECTED BY HIS SECURITY GUARDS.");
			PlayerPrefs.SetString("Level6Hint", "SCAN THE ROOFTOPS.");
			PlayerPrefs.SetString("Level7Hint", "THE TARGET WILL BE CARRYING A RED BRIEFCASE.");
			PlayerPrefs.SetString("Level8Hint", "SCAN THE ROOFTOPS.");
			PlayerPrefs.SetString("Level9Hint", "THE TARGET WILL BE TALKING TO A BUSINESSWOMAN.");
			PlayerPrefs.SetString("Level10Hint", "THE TARGET WILL BE LEAVING IN HIS LIMOUSINE.");
			PlayerPrefs.SetString("Level11Hint", "THE TARGET WILL BE PICKING UP A BRIEFCASE FROM A BUS STOP.");
			PlayerPrefs.SetString("Level12Hint", "THE TARGET WILL BE USING HIS CELLPHONE.");
			PlayerPrefs.SetString("Level13Hint", "THE TARGET IS WEARING A COP UNIFORM.");
			PlayerPrefs.SetString("Level14Hint", "THE TARGET IS CARRYING A DUFFLE BAG.");
			PlayerPrefs.SetString("Level15Hint", "THE TARGETS ARE BEING CHASED BY COPS.");
			PlayerPrefs.SetString("Level16Hint", "SCAN THE ROOFTOPS.");
			PlayerPrefs.SetString("Level17Hint", "THE TARGET IS TALKING ON THE PAYPHONE AND HAS A BLUE BRIEFCASE.");
			PlayerPrefs.SetString("Level18Hint", "THE TARGET WILL BE TALKING TO A BUSINESSWOMAN.");
			PlayerPrefs.SetString("Level19Hint", "SCAN THE ROOFTOPS.");
			PlayerPrefs.SetString("Level20Hint", "THE TARGET WILL BE PROTECTED BY HIS SECURITY GUARDS.");
			
				
			// Save writes to storage at once rather than when the app quits, so the seeded values
			// persist even if the first session ends abnormally.
			PlayerPrefs.Save();
		}
		
		DontDestroyOnLoad(gameObject);
	}

	// Because I don't trust scene changes
	void OnDestroy () {
		// Only the registered copy clears the static, so a destroyed duplicate cannot free the
		// slot.
		if (instance == this) instance = null;
	}
	
}
