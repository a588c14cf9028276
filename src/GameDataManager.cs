using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Keeps the player profile (GameData) and stores it as XML in one file under
/// Application.persistentDataPath, so every instance and every scene reads and writes the same save.
/// The first instance survives scene loads; later ones remove themselves.
/// </summary>
public class GameDataManager : MonoBehaviour {
	public static GameDataManager Instance;

	public GameData gameData = new GameData();
	//-------训练关卡编号
	public int GM_Mission;

	public const string GDM_FileName = "GameData.xml";
	private static XmlSerializer GDM_Serializer = new XmlSerializer(typeof(GameData));

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			// Untagged first, so FindGameObjectWithTag finds the kept manager before this one is gone.
			gameObject.tag = "Untagged";
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	string GDM_Path()
	{
		return Path.Combine(Application.persistentDataPath, GDM_FileName);
	}

	/// <summary>
	/// Replaces gameData with the stored profile, or with a fresh GameData when none is stored.
	/// </summary>
	public void Load()
	{
		string path = GDM_Path();
		if (!File.Exists(path))
		{
			gameData = new GameData();
			return;
		}
		using (FileStream fs = File.OpenRead(path))
		{
			gameData = (GameData)GDM_Serializer.Deserialize(fs);
		}
	}

	/// <summary>
	/// Writes gameData to the save file.
	/// </summary>
	public void Save()
	{
		using (FileStream fs = File.Create(GDM_Path()))
		{
			GDM_Serializer.Serialize(fs, gameData);
		}
	}
}
