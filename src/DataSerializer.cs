/*
 * Loads and saves game data as XML through XmlSerializer. Card and skill arrays are read either
 * from the fixed file paths or from assigned TextAssets, and are written back to those same paths.
 * LoadXmlData sends the file-loaded arrays to the managers on the scene objects named "Skills" and
 * "Cards". The Info region adds inspector menu commands that act on the components of the "Info"
 * scene object: saving each one's GetInner(true) result through InfoSave, calling GetInner(true)
 * again without saving, or resetting CInner from GetInnerCons(). InfoLoad reverses InfoSave by
 * using a sample object's runtime type.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

[System.Serializable]
public class DataSerializer : MonoBehaviour {
	/// <summary>
	/// Sized to ten by the initializer, but values saved in the inspector replace this for a
	/// serialized component.
	/// </summary>
	public BaseCardDataClass[] CardList = new BaseCardDataClass[10]; //Card Data List
	public BaseSkillDataClass[] SkillList = new BaseSkillDataClass[10]; //Skill Data List
	public TextAsset CardDataSetFile; // Card File Load
	public TextAsset SkillDataSetFile; // Skill File Load

	/// <summary>
	/// These are relative paths, so they resolve against the current working directory. The
	/// FileLoad methods and the Save methods share them, so loading after a save reads back what
	/// was just written.
	/// </summary>
	public string SkillFileName = "Assets/Base Game/Card/SkillDataList.xml" ; 
	public string CardFileName = "Assets/Base Game/Card/CardDataList.xml" ; 
	
	/// <summary>
	/// FileMode.Open requires the file to exist, so a missing file throws instead of returning
	/// null. The root element must be the serialized form of a BaseSkillDataClass array.
	/// </summary>
	public BaseSkillDataClass[] SkillDataFileLoad() {
		Stream s = new FileStream(SkillFileName, FileMode.Open);
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseSkillDataClass[]));
		BaseSkillDataClass[] SkillL = Serializer.Deserialize(s) as BaseSkillDataClass[];
		s.Close();
		return SkillL;
	}
	
	/// <summary>
	/// Returns null when no TextAsset is assigned. The asset text is turned into bytes with
	/// Encoding.Default and read back with that same encoding, so XmlSerializer receives a stream
	/// rather than a string.
	/// </summary>
	public BaseSkillDataClass[] SkillDataLoad() {
		if (SkillDataSetFile == null) return null;
		string xmlStr = SkillDataSetFile.text;
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseSkillDataClass[]));
		StreamReader rStream = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(xmlStr)),
		                                        System.Text.Encoding.Default);
		BaseSkillDataClass[] SkillL = Serializer.Deserialize(rStream) as BaseSkillDataClass[];
		return SkillL;
	}
	
	/// <summary>
	/// Serializes into memory as UTF-8 first, then decodes the bytes to a string and writes it with
	/// FileInfo.CreateText. That call creates the file or overwrites an existing one, and throws if
	/// the folder does not exist.
	/// </summary>
	public void SkillDataSave(BaseSkillDataClass[] skillList) {
		MemoryStream saveStream = new MemoryStream();
		XmlTextWriter textWritter = new XmlTextWriter(saveStream, Encoding.UTF8);
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseSkillDataClass[]));
		Serializer.Serialize(textWritter, skillList);
		// BaseStream is the MemoryStream handed to the writer, so this yields the same buffer that
		// now holds the XML.
		saveStream = textWritter.BaseStream as MemoryStream;

		UTF8Encoding uEncode = new UTF8Encoding();
		string xmlString = uEncode.GetString(saveStream.ToArray());
		FileInfo fileInfo = new FileInfo(SkillFileName);
		StreamWriter sw = null;
		sw = fileInfo.CreateText();
		sw.Write(xmlString);
		sw.Flush();
		sw.Close();
	}

	/// <summary>
	/// Same as SkillDataFileLoad, but reads CardFileName as a BaseCardDataClass array.
	/// </summary>
	public BaseCardDataClass[] CardDataFileLoad(){
		Stream s = new FileStream(CardFileName, FileMode.Open);
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseCardDataClass[]));
		BaseCardDataClass[] SkillL = Serializer.Deserialize(s) as BaseCardDataClass[];
		s.Close();
		return SkillL;
	}

	/// <summary>
	/// Same as SkillDataLoad, but reads CardDataSetFile; it returns null when no asset is assigned.
	/// </summary>
	public BaseCardDataClass[] CardDataLoad() {
		if (CardDataSetFile == null) return null;
		string xmlStr = CardDataSetFile.text;
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseCardDataClass[]));
		StreamReader rStream = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(xmlStr)),
		                                        System.Text.Encoding.Default);
		BaseCardDataClass[] SkillL = Serializer.Deserialize(rStream) as BaseCardDataClass[];
		return SkillL;
	}
	
	/// <summary>
	/// Same as SkillDataSave, but overwrites CardFileName.
	/// </summary>
	public void CardDataSave(BaseCardDataClass[] cardList) {
		MemoryStream saveStream = new MemoryStream();
		XmlTextWriter textWritter = new XmlTextWriter(saveStream, Encoding.UTF8);
		XmlSerializer Serializer = new XmlSerializer(typeof(BaseCardDataClass[]));
		Serializer.Serialize(textWritter, cardList);
		saveStream = textWritter.BaseStream as MemoryStream;
		
		UTF8Encoding uEncode = new UTF8Encoding();
		string xmlString = uEncode.GetString(saveStream.ToArray());
		FileInfo fileInfo = new FileInfo(CardFileName);
		StreamWriter sw = null;
		sw = fileInfo.CreateText();
		sw.Write(xmlString);
		sw.Flush();
		sw.Close();
	}
	
	
	/// <summary>
	/// Reads from the file paths, not the TextAssets, and loads skills before cards.
	/// GameObject.Find returns null when no active object has the name, and the next call then
	/// throws.
	/// </summary>
	public void LoadXmlData() {

		SkillManager skilManager = GameObject.Find("Skills").GetComponent(typeof(SkillManager)) as SkillManager;
		skilManager.LoadSkillData(SkillDataFileLoad());
		
		CardManager cardManager = GameObject.Find("Cards").GetComponent(typeof(CardManager)) as CardManager;
		cardManager.LoadCardData(CardDataFileLoad());
		
	}
	
#region Data Info Save and Load
	
	//data info Save root....
	public string InfoRoot = "Assets/Info/" ;
	/// <summary>
	/// Each name is joined to InfoRoot by plain concatenation, so InfoRoot must end with a
	/// separator. For example, "Assets/Info/" + "CardInfoList.xml" gives
	/// "Assets/Info/CardInfoList.xml".
	/// </summary>
	public string CardInfoFileName = "CardInfoList.xml" ;
	public string StoryInfoFileName = "StoryInfoList.xml";
	public string BookInfoFileName = "BookInfoList.xml";
	public string CombineInfoFiileName = "CombineInfoList.xml";
	public string CounterInfoFileName = "CounterInfoList.xml";
	public string GambleInfoFileName = "GambleInfoList.xml";
	public string PlayerInfoFileName = "PlayerInfoList.xml";
	public string RightInfoFileName = "RightInfoList.xml";
	public string ShopInfoFileName = "ShopInfoList.xml";
	public string SkillInfoFileName = "SkillInfoList.xml";
	public string TaskInfoFileName = "TaskInfoList.xml";
	public string TDInfoFileName = "TDInfoList.xml";
	public string VIPInfoFileName = "VIPInfoList.xml";
	public string GuideInfoFileName = "GuideInfoList.xml";
	public string TextInfoFileName = "TextInfoList.xml";

	/// <summary>
	/// ContextMenu adds this command to the component's inspector menu. Each component on "Info" is
	/// saved in turn. If a component is missing, the run throws at that point, and the files
	/// written before it stay on disk.
	/// </summary>
	[ContextMenu ("Save All Info Data")]
	public void GUISaveAllInfoData() {

		GameObject root = GameObject.Find("Info");

		InfoSave(root.GetComponent<CardDataInfo>().GetInner(true), InfoRoot + CardInfoFileName);
		print("Save CardInfo OK");
		InfoSave(root.GetComponent<StoryMapSet>().GetInner(true) , InfoRoot + StoryInfoFileName);
		print("Save StoryInfo OK");
		InfoSave(root.GetComponent<BookDataInfo>().GetInner(true) , InfoRoot + BookInfoFileName);
		print("Save BookInfo OK");
		InfoSave(root.GetComponent<CombineDataInfo>().GetInner(true) , InfoRoot + CombineInfoFiileName);
		print("Save CombineInfo OK");
		InfoSave(root.GetComponent<CounterDataInfo>().GetInner(true) , InfoRoot + CounterInfoFileName);
		print("Save CounterInfo OK");
		InfoSave(root.GetComponent<GambleDataInfo>().GetInner(true) , InfoRoot + GambleInfoFileName);
		print("Save GambleInfo OK");
		InfoSave(root.GetComponent<PlayerDataInfo>().GetInner(true) , InfoRoot + PlayerInfoFileName);
		print("Save PlayerInfo OK");
		InfoSave(root.GetComponent<RightDataInfo>().GetInner(true) , InfoRoot + RightInfoFileName);
		print("Save RightInfo OK");
		InfoSave(root.GetComponent<ShopItemInfo>().GetInner(true), InfoRoot + ShopInfoFileName);
		print("Save ShopInfo OK");
		InfoSave(root.GetComponent<SkillDataInfo>().GetInner(true) , InfoRoot + SkillInfoFileName);
		print("Save SkillInfo OK");
		InfoSave(root.GetComponent<TaskDataInfo>().GetInner(true) , InfoRoot + TaskInfoFileName);
		print("Save TaskInfo OK");
		InfoSave(root.GetComponent<TDStoryInfo>().GetInner(true) , InfoRoot + TDInfoFileName);
		print("Save TDInfo OK");
		InfoSave(root.GetComponent<VIPDataInfo>().GetInner(true) , InfoRoot + VIPInfoFileName);
		print("Save VIPInfo OK");
		InfoSave(root.GetComponent<Guide>().GetInner(true) , InfoRoot + GuideInfoFileName);
		print("Save Guide OK");
		
		// Text info comes from the static InfoText.GetInfo() rather than from a component on
		// "Info".
		InfoSave(InfoText.GetInfo(), InfoRoot + TextInfoFileName);
		print("Save TextInfo OK");

		// Releases unreferenced assets and forces a garbage collection once the batch of
		// serialization is done.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

	}


	/// <summary>
	/// Calls GetInner(true) on the same components as the save command but discards the results, so
	/// only the side effects of GetInner take place.
	/// </summary>
	[ContextMenu ("Fresh InnerInfo")]
	public void GUIFreshAllInfoData() {
		GameObject root = GameObject.Find("Info");

		root.GetComponent<CardDataInfo>().GetInner(true);
		print("Fresh CardInfo OK");
		root.GetComponent<StoryMapSet>().GetInner(true);
		print("Fresh StoryInfo OK");
		root.GetComponent<BookDataInfo>().GetInner(true);
		print("Fresh BookInfo OK");
		root.GetComponent<CombineDataInfo>().GetInner(true);
		print("Fresh CombineInfo OK");
		root.GetComponent<CounterDataInfo>().GetInner(true);
		print("Fresh CounterInfo OK");
		root.GetComponent<GambleDataInfo>().GetInner(true);
		print("Fresh GambleInfo OK");
		root.GetComponent<PlayerDataInfo>().GetInner(true);
		print("Fresh PlayerInfo OK");
		
		print("Fresh TextInfo OK");
		
		root.GetComponent<RightDataInfo>().GetInner(true);
		print("Fresh RightInfo OK");
		root.GetComponent<ShopItemInfo>().GetInner(true);
		print("Fresh ShopInfo OK");
		root.GetComponent<SkillDataInfo>().GetInner(true);
		print("Fresh SkillInfo OK");
		root.GetComponent<TaskDataInfo>().GetInner(true);
		print("Fresh TaskInfo OK");
		root.GetComponent<TDStoryInfo>().GetInner(true);
		print("Fresh TDInfo OK");
		root.GetComponent<VIPDataInfo>().GetInner(true);
		print("Fresh VIPInfo OK");
		root.GetComponent<Guide>().GetInner(true);
		print("Fresh Guide OK");
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Replaces each component's CInner with the value returned by its own GetInnerCons().
	/// </summary>
	[ContextMenu ("Reset All InnerInfo")]
	public void GUIResetAllInfoData() {
		
		GameObject root = GameObject.Find("Info");
		
		root.GetComponent<CardDataInfo>().CInner = root.GetComponent<CardDataInfo>().GetInnerCons();
		print("Fresh CardInfo OK");
		root.GetComponent<StoryMapSet>().CInner = root.GetComponent<StoryMapSet>().GetInnerCons();
		print("Fresh StoryInfo OK");
		root.GetComponent<BookDataInfo>().CInner = root.GetComponent<BookDataInfo>().GetInnerCons();
		print("Fresh BookInfo OK");
		root.GetComponent<CombineDataInfo>().CInner = root.GetComponent<CombineDataInfo>().GetInnerCons();
		print("Fresh CombineInfo OK");
		root.GetComponent<CounterDataInfo>().CInner = root.GetComponent<CounterDataInfo>().GetInnerCons();
		print("Fresh CounterInfo OK");
		root.GetComponent<GambleDataInfo>().CInner = root.GetComponent<GambleDataInfo>().GetInnerCons();
		print("Fresh GambleInfo OK");
		root.GetComponent<PlayerDataInfo>().CInner = root.GetComponent<PlayerDataInfo>().GetInnerCons();
		print("Fresh PlayerInfo OK");
		
		print("Fresh TextInfo OK");
		
		root.GetComponent<RightDataInfo>().CInner = root.GetComponent<RightDataInfo>().GetInnerCons();
		print("Fresh RightInfo OK");
		root.GetComponent<ShopItemInfo>().CInner = root.GetComponent<ShopItemInfo>().GetInnerCons();
		print("Fresh ShopInfo OK");
		root.GetComponent<SkillDataInfo>().CInner = root.GetComponent<SkillDataInfo>().GetInnerCons();
		print("Fresh SkillInfo OK");
		root.GetComponent<TaskDataInfo>().CInner = root.GetComponent<TaskDataInfo>().GetInnerCons();
		print("Fresh TaskInfo OK");
		root.GetComponent<TDStoryInfo>().CInner = root.GetComponent<TDStoryInfo>().GetInnerCons();
		print("Fresh TDInfo OK");
		root.GetComponent<VIPDataInfo>().CInner = root.GetComponent<VIPDataInfo>().GetInnerCons();
		print("Fresh VIPInfo OK");
		root.GetComponent<Guide>().CInner = root.GetComponent<Guide>().GetInnerCons();
		print("Fresh Guide OK");
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// The serializer is built from cdata's runtime type, so any object that XmlSerializer can
	/// handle works. A null cdata throws at GetType, and the target file is overwritten.
	/// </summary>
	public void InfoSave(System.Object cdata, string fname) {
		MemoryStream saveStream = new MemoryStream();
		XmlTextWriter textWritter = new XmlTextWriter(saveStream, Encoding.UTF8);
		XmlSerializer Serializer = new XmlSerializer(cdata.GetType());
		Serializer.Serialize(textWritter, cdata);
		saveStream = textWritter.BaseStream as MemoryStream;
		
		UTF8Encoding uEncode = new UTF8Encoding();
		string xmlString = uEncode.GetString(saveStream.ToArray());
		FileInfo fileInfo = new FileInfo(fname);
		StreamWriter sw = null;
		sw = fileInfo.CreateText();
		sw.Write(xmlString);
		sw.Flush();
		sw.Close();
	}
	
	/// <summary>
	/// cdata is used only for its runtime type, so the caller passes an instance of the target type
	/// and casts the result. It must not be null; a null TextAsset returns null.
	/// </summary>
	public System.Object InfoLoad(TextAsset xml, System.Object cdata) {
		if (xml == null) return null;
		string xmlStr = xml.text;
		XmlSerializer Serializer = new XmlSerializer(cdata.GetType());
		StreamReader rStream = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(xmlStr)),
		                                        System.Text.Encoding.Default);
		return Serializer.Deserialize(rStream);
	}
#endregion
	
	void Start() {
		
	}
	
	// ----------------- MAIN FUNCTION ----------------------
	void Main() {
		
	}
	
}
