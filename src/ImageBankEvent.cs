/*
 * Holds the art, coin material and colors for each themed event level, keyed by theme strings such
 * as "LEVEL_PIRATES", and keeps one instance alive across scenes. Awake builds every lookup table
 * from arrays assigned in the inspector. The current theme is a shared field: GetCurrentLevel
 * fills it, and GetImage can overwrite it. GetImage, GetItemSprite, GetBusinessIcon and
 * GetRoomPropsSprite read that field and return null for an unknown theme. The color and material
 * getters take the theme as an argument instead and throw for an unknown key.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImageBankEvent : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until that has run; if a second instance wakes, it replaces
	/// the first here.
	/// </summary>
	public static ImageBankEvent Instance;

	/// <summary>
	/// Stays null until GetCurrentLevel or GetImage sets it; while null, the ContainsKey checks in
	/// the parameterless getters throw ArgumentNullException instead of returning null.
	/// </summary>
	private string _strCurrentEventLevel;

	#region Event Imagenes
	/// <summary>
	/// Each value is an index into a theme's sprite array, from Banner = 0 to ImgRoomRightDoor =
	/// 34, so arrays need 35 entries in this order to serve every value; items start at 9 and icons
	/// at 19.
	/// </summary>
	public enum ImageID
	{
		Banner,
		Generator,
		SmallMagnatus,
		SmallBadGuy,
		BusinessBack,
		BigBadGuy,
		BigMagnatus,
		KeyArtTop,
		KeyArtBottom,
		Business_Item_1,
		Business_Item_2,
		Business_Item_3,
		Business_Item_4,
		Business_Item_5,
		Business_Item_6,
		Business_Item_7,
		Business_Item_8,
		Business_Item_9,
		Business_Item_10,
		Business_Item_Icon_1,
		Business_Item_Icon_2,
		Business_Item_Icon_3,
		Business_Item_Icon_4,
		Business_Item_Icon_5,
		Business_Item_Icon_6,
		Business_Item_Icon_7,
		Business_Item_Icon_8,
		Business_Item_Icon_9,
		Business_Item_Icon_10,
		ItemRails,
		ItemPulley,
		BusinessSeparation,
		RoomBackground,
		ImgRoomLeftDoor,
		ImgRoomRightDoor,
	}

	/// <summary>
	/// Each array is indexed by ImageID and stored under its theme key in Awake.
	/// </summary>
	[Header("Business icons")]
	public Sprite[] PirateEventImages;
	public Sprite[] HalloweenEventImages;
	public Sprite[] MedievalEventImages;
	public Sprite[] RainbowEventImages;
	public Sprite[] ChristmasEventImages;
	public Sprite[] AnniversaryEventImages;
	public Sprite[] MixEventImages;

	/// <summary>
	/// Returned whole by GetRoomPropsSprite; their layout is not indexed by ImageID.
	/// </summary>
	[Header("Room props")]
	public Sprite[] PiratePropsImages;
	public Sprite[] HalloweenPropsImages;
	public Sprite[] MedievalPropsImages;
	public Sprite[] RainbowPropsImages;
	public Sprite[] ChristmasPropsImages;
	public Sprite[] AnniversaryPropsImages;
	public Sprite[] MixPropsImages;


	// store imagenes
	private Dictionary<string, Sprite[]> _eventIDSprites;
	private Dictionary<string, Color32> _eventBGColor;

	// particles COIN sprites
	[Header("Coin particles material")]
	public Material[] ParticleCoins;
	/// <summary>
	/// Awake reads ParticleCoins[0] to [5], so the array needs at least six materials; anniversary
	/// and mix both use index 5.
	/// </summary>
	private Dictionary<string, Material> _eventCoinPSMaterial;


	//UI color 
	private Dictionary<string, Color32> _eventColorFrontWall;
	private Dictionary<string, Color32> _eventColorBackWall;
	private Dictionary<string, Sprite[]> _eventRoomsPropsSprites;
	private Dictionary<string, Sprite> currentLevelEventSprites = new Dictionary<string, Sprite>();


	#endregion
	/// <summary>
	/// The tables hold references to the inspector arrays as they are at this point, so assigning a
	/// new array to a public field later does not change lookups.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad(this);
		Instance = this;

		_eventIDSprites = new Dictionary<string, Sprite[]>() {
			{ "LEVEL_PIRATES", PirateEventImages },
			{ "LEVEL_HALLOWEEN", HalloweenEventImages },
			{ "LEVEL_MEDIEVAL", MedievalEventImages },
			{ "LEVEL_RAINBOW", RainbowEventImages },
			{ "LEVEL_CHRISTMAS", ChristmasEventImages },
			{ "LEVEL_ANNIVERSARY", AnniversaryEventImages },
			{ "LEVEL_MIX", MixEventImages },



		};

		// Background colors by business
		_eventBGColor = new Dictionary<string, Color32>() {
			{"LEVEL_PIRATES", new Color32(18,184,239,255)},
			{"LEVEL_HALLOWEEN" , new Color32(124, 81, 139, 255)},
			{"LEVEL_MEDIEVAL" , new Color32(218, 98, 98, 255)},
			{"LEVEL_RAINBOW" , new Color32(255, 51, 152, 255)},
			{"LEVEL_CHRISTMAS" , new Color32(46, 231, 167, 255)},
			{"LEVEL_ANNIVERSARY" , new Color32(216, 64, 196, 255)},
			{"LEVEL_MIX" , new Color32(216, 64, 196, 255)},


		};

		//coin sprites by business
		_eventCoinPSMaterial = new Dictionary<string, Material> {
			{"LEVEL_PIRATES", ParticleCoins[0]},
			{"LEVEL_HALLOWEEN" , ParticleCoins[1]},
			{"LEVEL_MEDIEVAL" , ParticleCoins[2]},
			{"LEVEL_RAINBOW" , ParticleCoins[3]},
			{"LEVEL_CHRISTMAS" , ParticleCoins[4]},
			{"LEVEL_ANNIVERSARY" , ParticleCoins[5]},
			{"LEVEL_MIX" , ParticleCoins[5]},
		};

		// UI COLOR
		_eventColorFrontWall = new Dictionary<string, Color32>() {
			{"LEVEL_PIRATES", new Color32(105 , 187 , 255 , 255)},
			{"LEVEL_HALLOWEEN" , new Color32(124,81,139,255)},
			{"LEVEL_MEDIEVAL" , new Color32(218,98,98,255)},
			{"LEVEL_RAINBOW" , new Color32(255 , 51 , 152,255)},
			{"LEVEL_CHRISTMAS" , new Color32(46 , 231 , 167 ,255)},
			{"LEVEL_ANNIVERSARY" , new Color32(216,64,196,255)},
			{"LEVEL_MIX" , new Color32(216,64,196,255)},


		};
		// Only the pirates theme has a back wall color different from its front wall; every other
		// theme repeats one color in both tables.
		_eventColorBackWall = new Dictionary<string, Color32>() {
			{"LEVEL_PIRATES", new Color32(210 , 130 , 2 , 255)},
			{"LEVEL_HALLOWEEN" , new Color32(124,81,139,255)},
			{"LEVEL_MEDIEVAL" , new Color32(218,98,98,255)},
			{"LEVEL_RAINBOW" , new Color32(255 , 51 , 152,255)},
			{"LEVEL_CHRISTMAS" , new Color32(46 , 231 , 167 , 255)},
			{"LEVEL_ANNIVERSARY" , new Color32(216,64,196,255)},
			{"LEVEL_MIX" , new Color32(216,64,196,255)},


		};

		// PROPS
		_eventRoomsPropsSprites = new Dictionary<string, Sprite[]> {
			{"LEVEL_PIRATES", PiratePropsImages},
			{"LEVEL_HALLOWEEN" , HalloweenPropsImages},
			{"LEVEL_MEDIEVAL" , MedievalPropsImages},
			{"LEVEL_RAINBOW" , RainbowPropsImages},
			{"LEVEL_CHRISTMAS" , ChristmasPropsImages},
			{"LEVEL_ANNIVERSARY" , AnniversaryPropsImages},
			{"LEVEL_MIX" , MixPropsImages},
		};

	}

	/// <summary>
	/// Takes ThemeID from the event level at MainController's current levelID and stores it as the
	/// shared theme; call it before the parameterless getters after a level change.
	/// </summary>
	public void GetCurrentLevel()
	{

		_strCurrentEventLevel = MainController.instance.PData.EventLevels [MainController.instance.levelID].ThemeID;

	}



	/// <summary>
	/// A non-empty eventLevel also replaces the shared theme for later calls. For example,
	/// GetImage(ImageID.Generator, "LEVEL_HALLOWEEN") sets Halloween and returns
	/// HalloweenEventImages[1]. An unknown theme gives null, and an array shorter than the index
	/// throws.
	/// </summary>
	public Sprite GetImage(ImageID imageID, string eventLevel = null)
	{
		if (!string.IsNullOrEmpty (eventLevel)) {
			_strCurrentEventLevel = eventLevel;
		}

		if (!_eventIDSprites.ContainsKey (_strCurrentEventLevel))
			return null;

		return _eventIDSprites [_strCurrentEventLevel] [(int)imageID];
	}

	/// <summary>
	/// Maps roomIndex 0–9 to array index roomIndex + 9; for example, roomIndex 3 reads
	/// Business_Item_4 at index 12. Any other roomIndex returns null.
	/// </summary>
	public Sprite GetItemSprite(int roomIndex){
				if (!_eventIDSprites.ContainsKey(_strCurrentEventLevel))
					return null;
		switch(roomIndex){
		case 0:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_1];
		case 1:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_2];
		case 2:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_3];
		case 3:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_4];
		case 4:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_5];
		case 5:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_6];
		case 6:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_7];
		case 7:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_8];
		case 8:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_9];
		case 9:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_10];

		default:
			return null;
		} 

	}

	/// <summary>
	/// Maps index 0–9 to array index index + 19; for example, 0 reads Business_Item_Icon_1 at 19
	/// and 9 reads index 28. Out-of-range values return null.
	/// </summary>
	public Sprite GetBusinessIcon(int index){
		if (!_eventIDSprites.ContainsKey(_strCurrentEventLevel))
			return null;

		switch(index){
		case 0:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_1];
		case 1:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_2];
		case 2:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_3];
		case 3:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_4];
		case 4:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_5];
		case 5:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_6];
		case 6:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_7];
		case 7:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_8];
		case 8:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_9];
		case 9:
			return _eventIDSprites [_strCurrentEventLevel] [(int)ImageID.Business_Item_Icon_10];

		default:
			return null;
		} 
	}

	/// <summary>
	/// Returns the stored array itself, so any edits a caller makes to its elements show up in
	/// later calls.
	/// </summary>
	public Sprite[] GetRoomPropsSprite(){


		if (!_eventRoomsPropsSprites.ContainsKey(_strCurrentEventLevel))
			return null;

		return _eventRoomsPropsSprites [_strCurrentEventLevel];

	}

	/// <summary>
	/// Uses the given theme without touching the shared one; a key missing from the table throws
	/// KeyNotFoundException rather than returning a default color.
	/// </summary>
	public Color32 GetEventBgColor(string currentEventLevel){
		return _eventBGColor [currentEventLevel];
	}

	//Metodo para coin PS material
	public Material GetCoinParticlesMaterial(string currentEventLevel){
		// Same lookup as the background color; "LEVEL_MIX" and "LEVEL_ANNIVERSARY" return the same
		// material.
		return _eventCoinPSMaterial [currentEventLevel];
	}

	/* Color de la escena	*/
	public Color32 GetScrollBackColor (string currentEventLevel)
	{
		// Back wall color for the theme; throws for a theme missing from the table.
		return _eventColorBackWall [currentEventLevel];
	}

	public Color32 GetScrollFrontColor (string currentEventLevel)
	{
		// Front wall color; for pirates it differs from both the background and the back wall.
		return _eventColorFrontWall [currentEventLevel];
	}



#region
//------------------------------------------= TEST =---------------------------------------------
	public static string informationLabel =
		"Position / Image:\r\n" +
		"0  / Banner\r\n" +
		"1  / Generator Background\r\n" +
		"2  / Small Icon Magnatus\r\n" +
		"3  / Small Icon Bad Guy\r\n" +
		"4  / Busines background\r\n" +
		"5  / Big Bad Guy\r\n" +
		"6  / Big Magnatus\r\n" +
		"7  / Key art top\r\n" +
		"8  / Key art bottom\r\n" +
		"9  / Business item sprite 1\r\n" +
		"10 / Business item sprite 2\r\n" +
		"11 / Business item sprite 3\r\n" +
		"12 / Business item sprite 4\r\n" +
		"13 / Business item sprite 5\r\n" +
		"14 / Business item sprite 6\r\n" +
		"15 / Business item sprite 7\r\n" +
		"16 / Business item sprite 8\r\n" +
		"17 / Business item sprite 9\r\n" +
		"18 / Business item sprite 10\r\n" +
		"19 / Business item icon 1\r\n" +
		"20 / Business item icon 2\r\n" +
		"21 / Business item icon 3\r\n" +
		"22 / Business item icon 4\r\n" +
		"23 / Business item icon 5\r\n" +
		"24 / Business item icon 6\r\n" +
		"25 / Business item icon 7\r\n" +
		"26 / Business item icon 8\r\n" +
		"27 / Business item icon 9\r\n" +
		"28 / Business item icon 10\r\n" +
		"29 / ItemRails \r\n" +
		"30 / ItemPulley \r\n" +
		"31 / BusinessSeparation\r\n" +
		"32 / RoomBackground \r\n" +
		"33 / ImgRoomLeftDoor\r\n" +
		"34 / ImgRoomRightDoor \r\n";
#endregion
}
