/*
 * Fills the world-map node info panel and runs the map's story-strip, button and spell-node
 * effects. FreshInfo reads the current node's NodeContent and the player's save arrays, then
 * writes rates, sigils, power, win chance, rewards and drops to labels and textures. It also sets
 * NowNodeID, which SetMapStoryPic and SetEffectButton read later. ShowEffect calls SetRotation,
 * starts the SetMapStoryPic coroutine and tweens objects chosen by type. SetMapStoryPic stores the
 * start time and UV and slider endpoints, and UpdateMapStoryPic interpolates between them
 * afterwards.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI {

public override void FreshInfo(){

// data check

if(MapInfoData == null)return;

// The range check guards the NodeContentArr lookup below, so an unselected or out-of-range node
// leaves the panel unchanged.
if(NowInfoNodeID < 0 || NowInfoNodeID >= MapInfoData.MaxID)return;



StoryMapSet MapInfoManager = UIManager.PlayerPackData.MapInfoManager;





NodeContent NData;

NData = MapInfoData.NodeContentArr[NowInfoNodeID];



// Element 0 of the result is used as the team's total power and element 1 as its type, which is
// compared with the boss ActType further down.
UnityScript.Lang.Array teamCtypeArr = UIManager.PlayerPackData.GetAllFinalAttack();

int teamtotalPower = (int)teamCtypeArr[0];

int teamCType = (int)teamCtypeArr[1];



int TotalPower = (int)UIManager.PlayerNet.PersonDataArr[20];



int j = 0;



UnityScript.Lang.Array checkSaveArr = UIManager.PlayerNet.SaveArr;

UnityScript.Lang.Array BattleSaveArr = (UnityScript.Lang.Array)checkSaveArr[0];

UnityScript.Lang.Array MapSaveArr = (UnityScript.Lang.Array)checkSaveArr[1];

UnityScript.Lang.Array ProgressSaveArr = (UnityScript.Lang.Array)checkSaveArr[5];

UnityScript.Lang.Array PassNumSaveArr = (UnityScript.Lang.Array)ProgressSaveArr[2];



int svalastmapid = (int)BattleSaveArr[1];

int svalastnodeid = (int)BattleSaveArr[2];

int svax = (int)BattleSaveArr[3];

int svay = (int)BattleSaveArr[4];



// A save counts as valid only if at least one coordinate and both the map and node ids are
// non-negative.
bool svacheck = (svax >= 0 || svay >= 0) && svalastmapid >= 0 && svalastnodeid >= 0;



int hardnum = 0;

int getrate = 0;

int passnum = 0;



// These reset on every refresh, so with no matching save NowNodeID stays 0 and hardnum, getrate
// and passnum stay 0.
NowNodeID = 0;

OnMapSaveActive = false;

if(svalastmapid == MapID){

if(svacheck){

OnMapSaveActive = true;

// The node after the saved node becomes current, so NowNodeID can equal MaxID when the saved node
// is the last one.
NowNodeID = svalastnodeid + 1;

ResetButton.SetActive(true);



hardnum = (int)MapSaveArr[3];

getrate = (int)MapSaveArr[12];



UnityScript.Lang.Array PassNumData;

// Each entry is an id/count pair, and if several entries match NowInfoNodeID the last one wins.
for(j = 0; j < PassNumSaveArr.length; j++){

PassNumData = (UnityScript.Lang.Array)PassNumSaveArr[j];

if((int)PassNumData[0] == NowInfoNodeID) passnum = (int)PassNumData[1];

}

}

}



// The stored rate is shown as a bonus over 100, so a stored 25 displays "125%" and no save
// displays "100%".
getrate += 100;

UIManager.SetCompValue(string.Empty, getrate + "%", true, InfoGetRateLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, hardnum, true, InfoHardLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, passnum, true, InfoPassNumLabel, "UILabel", true);



Texture2D showtex;

string showstr;

int sigilID;

bool showCommon;

SigilData SData;

// Slots past the node's SigilID length are still written, with a null texture and empty text,
// which clears them. Ids of 100 or more show the type picture and text, and lower ids show the
// sigil's own. An id with no SigilData also clears its slot.
for(j = 0; j < InfoSigilMaxNum;j++){

showtex = null;

showstr = string.Empty;



if(j < ((System.Array)NData.SigilID).Length){

sigilID = NData.SigilID[j];

showCommon = (sigilID >= 100);



SData = MapInfoManager.GetSigilData(sigilID);

if(SData != null){

if(showCommon){

showtex = SData.TypePic;

showstr = SData.TypeContent;

}else{

showtex = SData.Pic;

showstr = SData.Content;

}

}

}





UIManager.SetCompValue(null, showtex, "Texture2D", InfoSigilPic[j], "UITexture", true, true);

UIManager.SetCompValue(string.Empty, showstr, true, InfoSigilLabel[j], "UILabel", true);

}



UIManager.SetCompValue(string.Empty, TotalPower, true, InfoPlayerPowerLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, teamtotalPower, true, InfoPlayerAttackLabel, "UILabel", true);

// At most one of the three objects is shown, and a type outside 1 to 3 hides all of them.
InfoPlayerActObject[0].SetActive(teamCType == 1);

InfoPlayerActObject[1].SetActive(teamCType == 2);

InfoPlayerActObject[2].SetActive(teamCType == 3);



UIManager.SetCompValue(string.Empty, NData.Powerful, true, InfoBossPowerLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, NData.SkillPower, true, InfoBossAttackLabel, "UILabel", true);

InfoBossActObject[0].SetActive(NData.ActType == 1);

InfoBossActObject[1].SetActive(NData.ActType == 2);

InfoBossActObject[2].SetActive(NData.ActType == 3);



int skiphint = (int)UIManager.PlayerNet.PersonDataArr[4];

InfoSkipButton.SetActive(skiphint > 1);



int showwinper = 0;

int ActFreq = 0;

// Equal types give 0. Team type 0 gives minus ActZeroFactor and boss type 0 gives plus
// ActZeroFactor. Otherwise team minus boss equal to 1, or boss minus team equal to 2, gives minus
// ActPerFactor: for example team 2 against boss 1, or team 1 against boss 3. Every other pair
// gives plus ActPerFactor.
if(teamCType != NData.ActType){

if(teamCType == 0){

ActFreq = (int)-ActZeroFactor;

}else if(NData.ActType == 0){

ActFreq = (int)ActZeroFactor;

}else if((teamCType - NData.ActType == 1) || (NData.ActType - teamCType == 2)){

ActFreq = (int)-ActPerFactor;

}else{

ActFreq = (int)ActPerFactor;

}

}



InfoBattleUpObject.SetActive(ActFreq < 0);

InfoBattleDownObject.SetActive(ActFreq > 0);



// The divisor is the smaller of the two powers, raised to at least 100, which also rules out
// division by zero. For example, TotalPower 1200, boss 1000 and WinPerFactor 50 give 50 +
// 200*50/1000 = 60.
int showwinper2 = 100;

int wmin = NData.Powerful;

if(wmin > TotalPower) wmin = TotalPower;

if(wmin < 100)wmin = 100;

showwinper2 = (int)(50 + ((TotalPower - NData.Powerful) * WinPerFactor) / wmin);



// ActFreq shifts the power-based chance, and the sum is clamped to 0 through 100 before display.
showwinper = showwinper2 + (int)ActFreq;

if(showwinper > 100) showwinper = 100;

if(showwinper < 0) showwinper = 0;



UIManager.SetCompValue(string.Empty, showwinper + "%", true, InfoWinLabel, "UILabel", true);





UIManager.SetCompValue(string.Empty, NData.BossInfo, true, InfoBossInfoLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, NData.BossContent, true, InfoNodeInfoLabel, "UILabel", true);



UIManager.SetCompValue(string.Empty, InfoText.GetInfo().INFOTEXT_MAP_NAME_BOSSLV + NData.BossLevel, true, InfoBossLevelLabel, "UILabel", true);



UIManager.SetCompValue(string.Empty, NData.Name, true, InfoBossNameLabel, "UILabel", true);



UIManager.SetUIFromMapBossPicID(InfoBossHeadPic, MapID, NowInfoNodeID, 2,!UIManager.UseDynamicMapObj);

Texture2D skilltex = UIManager.PlayerPackData.GetSkillIcon(NData.SkillID);

UIManager.SetCompValue(null, skilltex, "Texture2D", InfoBossSkillPic, "UITexture", true, true);



UIManager.SetCompValue(string.Empty, InfoText.GetInfo().INFOTEXT_MAP_NAME_NOWNODE + NowInfoNodeID, true, InfoNodeHeadLabel, "UILabel", true);



int objtype = NData.TypeID;

// A negative TypeID falls back to 0. The static list holds two textures per type, at objtype*2 and
// objtype*2+1.
if(objtype < 0) objtype = 0;

Texture2D objtex = null;

if(UIManager.UseDynamicMapObj){

objtex = UIManager.PlayerPackData.GetMapObjPicFromPicID(objtype);

}else{

objtex = ObjTexList[objtype * 2 + 0];

}



UIManager.SetCompValue(null, objtex, "Texture2D", InfoNodeObjPic,  "UITexture", true);





// Zero and negative amounts both display as "0".
string showmoney = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOMONEY + "0";

if(NData.Money > 0) showmoney = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOMONEY + string.Empty + NData.Money;



string showexp = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOEXP + "0";

if(NData.Exp > 0) showexp = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOEXP + string.Empty + NData.Exp;



string showact = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOACTION + "0";

if(NData.Action > 0) showact = InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEINFOACTION + string.Empty + NData.Action;



UIManager.SetCompValue(string.Empty, showmoney, true, InfoNodeMoneyLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, showexp, true, InfoNodeExpLabel, "UILabel", true);

UIManager.SetCompValue(string.Empty, showact, true, InfoNodeActionLabel, "UILabel", true);



j = 0;

int dropID, dropType;



// DropList is indexed for every slot up to ItemPicTexMaxNum, so it needs at least that many
// entries. A negative DropID clears the texture and hides the card.
for(j = 0; j < ItemPicTexMaxNum;j++){



dropID = NData.Drop.DropList[j].DropID;



if(dropID < 0){

UIManager.SetCompValue(null, dropID, 2, ItemPicTex[j], "CardInfoTexture", true);

ItemCardInfo[j].SetShow(false);

continue;

}



ItemCardInfo[j].SetShow(true);



dropType = NData.Drop.DropList[j].DropType;



UnityScript.Lang.Array showObj = new UnityScript.Lang.Array(new object[]{null,null,-1}); // CardInfo,CardData,Lv

if(dropType == 0){

UIManager.SetCompValue(null, dropID, 2, ItemPicTex[j], "CardInfoTexture",true);

showObj[1] = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(dropID);



ItemCardInfo[j].SetData(showObj, UIManager, "CARD",false);

}else{

// For non-card drops the card texture is cleared with -1 first, then the skill picture is set on
// the same texture.
UIManager.SetCompValue(null, -1, 2, ItemPicTex[j], "CardInfoTexture",true);

UIManager.SetCompValue(null, dropID, "Skill", ItemPicTex[j], "UITexture",true);

showObj[1] = UIManager.PlayerPackData.SkillInfoManager.GetSkill(dropID);

ItemCardInfo[j].SetData(showObj, UIManager, "SKILL",false);

}



}



}



public override IEnumerator SetMapStoryPic(int type){

if(MapStoryPic == null)yield break;

if(MapInfoData == null)yield break;





// Type 1 delays the start by MapStoryDelayTime, and the start time is taken after that delay.
if(type == 1)yield return new WaitForSeconds(MapStoryDelayTime);



MapStoryStartTime = Time.time;



Texture2D tex = UIManager.PlayerPackData.MapInfoManager.GetStoryMapPic(MapInfoData.PicID);



UIManager.SetCompValue(null, tex, "Texture2D", MapStoryPic, "UITexture", true);



int MapNodeMaxId = MapInfoData.MaxID;



// The position is recomputed only when the map differs from MapStoryLastMapID or type is 0, and is
// clamped to 0 through MaxID-1.
if(MapStoryLastMapID != MapID || type == 0){

MapStoryPosID = NowNodeID;

if(MapStoryPosID < 0)MapStoryPosID = 0;

if(MapStoryPosID >= MapNodeMaxId)MapStoryPosID = MapNodeMaxId - 1;

}



MapStoryTargetID = MapStoryPosID + 1;

// The UV values divide by MaxID plus MapStoryMoveNodeValue, and the slider values divide by MaxID
// alone. With MaxID 10, a move value of 2 and position 3: PosU is 0.25, TargetU is about 0.333 and
// DeltaU is 1/12. The slider runs from 0.3 to 0.4.
MapStoryTargetU = 1.0f * MapStoryTargetID / (MapNodeMaxId + MapStoryMoveNodeValue);

MapStoryDeltaU = 1.0f / (MapNodeMaxId + MapStoryMoveNodeValue);

MapStoryPosU = 1.0f * MapStoryPosID / (MapNodeMaxId + MapStoryMoveNodeValue);



MapStoryPic.uvRect = new Rect(MapStoryPosU, 0, 1.0f, 1.0f);





MapStorySliderDelta = 1.0f / MapNodeMaxId;

MapStorySliderPosV = 1.0f * MapStoryPosID / MapNodeMaxId;

MapStorySliderTargetV = 1.0f * MapStoryTargetID / MapNodeMaxId;



UIManager.SetCompValue(0, MapStorySliderPosV, true, MapStorySlider, "UISlider", true);





}





public override void UpdateMapStoryPic(){

if(MapStoryPic == null)return;

if(MapInfoData == null)return;



float nowtime = Time.time;



// Once MapStoryShowTime has elapsed, both the UV and the slider snap exactly to their targets.
if(MapStoryStartTime + MapStoryShowTime <= nowtime){

MapStoryPic.uvRect = new Rect(MapStoryTargetU, 0, 1.0f, 1.0f);

UIManager.SetCompValue(0, MapStorySliderTargetV, true, MapStorySlider, "UISlider", true);

return;

}



// The elapsed fraction runs from 0 to 1, so halfway gives PosU + DeltaU/2, and since TargetU
// equals PosU + DeltaU the motion ends at the target.
float deltatime = (nowtime - MapStoryStartTime) / MapStoryShowTime;



float xdeltau = deltatime * MapStoryDeltaU;

MapStoryPic.uvRect = new Rect(MapStoryPosU + xdeltau, 0, 1.0f, 1.0f);



float ydeltau = deltatime * MapStorySliderDelta;

float ypostmp = MapStorySliderPosV + ydeltau;



UIManager.SetCompValue(0, ypostmp, true, MapStorySlider, "UISlider", true);



}







public override void ShowEffect(int type){

SetRotation();



// The coroutine gets the same type, so type 1 also gets the story-strip delay.
StartCoroutine_Auto (SetMapStoryPic(type));



if(type == 0) UIManager.CastTweeners(NodeListObject);





if(type == 1){

UIManager.CastTweeners(NodeButtonEffect.Button.gameObject);



int i = 0;

// Missing, buttonless or inactive node buttons are skipped, so only visible buttons tween.
for(i = 1; i <= NodeButtonNumMax; i++){

if(NodeButtonList[i-1] == null)continue;

if(NodeButtonList[i-1].Button == null)continue;

if(NodeButtonList[i-1].Button.gameObject == null)continue;

if(!NodeButtonList[i-1].Button.gameObject.activeInHierarchy)continue;

UIManager.CastTweeners(NodeButtonList[i-1].Button.gameObject);

}

}



if(type == 2) UIManager.CastTweeners(NodeFreshObject);





}



public override IEnumerator  SetEffectButton(){



// The wait lets a FreshInfo run in between update NowNodeID before it is read.
yield return new WaitForSeconds(1.5f);





Texture2D texboss;



int nodeID = NowNodeID;

// Only the upper bound is clamped, which covers the MaxID case that FreshInfo can produce.
if(nodeID >= MapInfoData.MaxID) nodeID = MapInfoData.MaxID - 1;

texboss = UIManager.PlayerPackData.GetMapBossPicID(MapID, nodeID, 3, !UIManager.UseDynamicMapObj);



NodeContent node = MapInfoData.NodeContentArr[nodeID];

int maxnode = MapInfoData.MaxID;



int objtype = node.TypeID;

if(objtype < 0)objtype = 0;



// The last node always uses object type 1.
if(nodeID == maxnode - 1) objtype = 1;



int showCheck = nodeID + 1;



// The label uses a 1-based position, for example "(4 / 10)  " followed by the map name.
NodeButtonEffect.SetLabel("(" + showCheck + " / " + maxnode + ")  " +  MapInfoData.Name);

Texture2D texobj =  null;



if(UIManager.UseDynamicMapObj){

texobj = UIManager.PlayerPackData.GetMapObjPicFromPicID(objtype);

// Back

NodeButtonEffect.SetButtonNormal(texobj);

NodeButtonEffect.SetButtonBack(texobj);

texobj = UIManager.PlayerPackData.GetMapObjPicFromPicID(objtype + 1);

NodeButtonEffect.SetButtonClick(texobj);

}else{

// Back always uses the even-indexed texture, and normal and click are set only when UseMapBarBack
// is false.
NodeButtonEffect.SetButtonBack(ObjTexList[objtype * 2 + 0]);



if(!UseMapBarBack)NodeButtonEffect.SetButtonNormal(ObjTexList[objtype * 2 + 0]);

if(!UseMapBarBack)NodeButtonEffect.SetButtonClick(ObjTexList[objtype * 2 + 1]);

}





// This runs after both branches, so the area picture always ends up as the normal texture.
NodeButtonEffect.SetButtonNormal(MapAreaPicArr[MapInfoData.AreaID]);

NodeButtonEffect.SetButtonHead(texboss);



}



public override IEnumerator ShowMapSpellNodeEffect(bool addtype, int i){

if(MapSpellNodeArr[i] == null)yield break;

GameObject targetObj;

// addtype true picks Effect01Object and false picks Effect02Object, and that object is shown for
// MapSpellEffectTime and then hidden.
targetObj = addtype ? MapSpellNodeArr[i].Effect01Object : MapSpellNodeArr[i].Effect02Object;

if(targetObj != null){

targetObj.SetActive(true);

yield return new WaitForSeconds(MapSpellEffectTime);

targetObj.SetActive(false);

}

}





}
