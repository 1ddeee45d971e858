/*
 * Handles the world map's side panels (sigil info, buff formulas, gold, title and node info) and
 * its timed map effects. Almost every button handler resets TmpUIStat to -1, sets a Show flag,
 * activates the matching GameObject from that flag, and then calls a Fresh method to redraw the
 * panel. SetData is the entry point for showing a map: it stores the area, stage and map ids,
 * closes every panel, refreshes, and may then play a film or the title. The sigil and buff views
 * read the player's save through UIManager.PlayerNet.SaveArr, and buff counts apply only while
 * save slot 0 refers to the current map.
 */
using System;
using System.Collections;
using UnityEngine;
using UArray = UnityScript.Lang.Array;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	public virtual void OnSpellNode(int id, int type, int level)
	{
		// Focus moves on a ring of five spells, so step is wrapped into -2..2 to take the short
		// way round. For example, with focus 0 and id 5, step is 4, which becomes -1: the angle
		// turns one back instead of four forward.
		int step = id - 1 - OnFocusMapSpell;
		OnFocusMapSpell = id - 1;
		if (step > 2) step -= 5;
		if (step < -2) step += 5;
		TmpUIStat = 10 + id;
		// The old angle is kept before the step is added, so the previous and new angles are both
		// available after the change.
		OnFocusMapSpellAngleLast = OnFocusMapSpellAngle;
		OnFocusMapSpellAngle += step;
		FreshData();
	}

	public virtual IEnumerator ShowSigilMapEffect(int sid, int lv)
	{
		// The sigil effect always uses effect slot 6, so the bounds check only returns early when
		// MapEffectArr has fewer than seven entries.
		int id = 6;
		if (id < 0 || id >= MapEffectArr.Length) yield break;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData sdata = mapManager.GetSigilData(sid);
		Texture2D stex = null;
		string sstr = string.Empty;
		if (sdata != null)
		{
			stex = sdata.BigPic;
			// Pic is used when BigPic is missing. If no sigil data is found, Show gets a null
			// texture and empty text.
			if (stex == null) stex = sdata.Pic;
			sstr = sdata.BombContent;
		}
		MapEffectArr[id].Show(stex, lv.ToString(), sstr);
		// Effects with a LastTime of 0.01 or less stay up until clicked. Otherwise the effect
		// closes itself through OnClick(null) after LastTime seconds.
		if (!(MapEffectArr[id].LastTime <= 0.01f))
		{
			float ltime = MapEffectArr[id].LastTime;
			yield return new WaitForSeconds(ltime);
			MapEffectArr[id].OnClick(null);
		}
	}

	public virtual IEnumerator ShowMapEffect(int id)
	{
		if (id < 0 || id >= MapEffectArr.Length) yield break;
		MapEffectArr[id].Show();
		if (!(MapEffectArr[id].LastTime <= 0.01f))
		{
			float ltime = MapEffectArr[id].LastTime;
			yield return new WaitForSeconds(ltime);
			MapEffectArr[id].OnClick(null);
		}
	}

	public virtual void OpenSigilInfo(int id)
	{
		if (!OnMapSaveActive) return;
		// Sigil slots run from 0 to 7, and the id must also fall inside the saved sigil id list.
		if (id < 0 || id >= 8) return;
		UArray saveArr = UIManager.PlayerNet.SaveArr;
		// Save slot 5 holds sigil data. Its element 0 is the list of sigil ids in slot order, and
		// GetBuffNum reads elements 1 and 4 of the same slot.
		UArray sigilSave = (UArray)saveArr[5];
		UArray sigilIds = (UArray)sigilSave[0];
		if (sigilIds == null || id >= sigilIds.length) return;
		ShowSigil = true;
		int sigilId = Convert.ToInt32(sigilIds[id]);
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData sigil = mapManager.GetSigilData(sigilId);
		if (sigil == null) return;
		if (SigilInfoObject != null) SigilInfoObject.SetActive(true);
		OnChooseSigilID = id;
		UIManager.SetCompValue(string.Empty, sigil.Content, true, SigilInfoLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, sigil.BombContent, true, SigilInfoBombLabel, "UILabel", true);
		UIManager.SetCompValue(null, sigil.Pic, "Texture2D", SigilInfoTex, "UITexture", true);
		// The delete button shows only when PersonDataArr[4] is positive. FreshBuff passes the
		// same value to every formula entry.
		int sigilDelNum = Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[4]);
		SigilInfoDelButton.SetActive(sigilDelNum > 0);
	}

	public virtual void CloseSigilInfo(GameObject button)
	{
		TmpUIStat = -1;
		ShowSigil = false;
		if (SigilInfoObject != null) SigilInfoObject.SetActive(false);
	}

	public virtual void OnSigilButton(GameObject button)
	{
		TmpUIStat = -1;
		string parentName = button.gameObject.transform.parent.gameObject.name;
		// The parent's name, after its first six characters, is parsed as a 1-based sigil number
		// and turned into a 0-based index.
		int sigilIndex = UnityScript.Lang.UnityBuiltins.parseInt(parentName.Substring(6)) - 1;
		ActiveStory(1, OnFocusMapSpell, sigilIndex);
	}

	public virtual void InfoShowMore(GameObject button)
	{
		TmpUIStat = -1;
		InfoPopObject.SetActive(false);
	}

	public virtual void InfoShowBack(GameObject button)
	{
		TmpUIStat = -1;
		InfoPopObject.SetActive(true);
	}

	public virtual void GoBuffType01(GameObject button)
	{
		TmpUIStat = -1;
		BuffFormulaShowType = 0;
		FreshBuff();
	}

	public virtual void GoBuffType02(GameObject button)
	{
		TmpUIStat = -1;
		BuffFormulaShowType = 1;
		FreshBuff();
	}

	public virtual void GoBuffUp(GameObject button)
	{
		TmpUIStat = -1;
		// The page may leave its range here. FreshBuff clamps it back to 1..pageMax.
		BuffFormulaPageNow--;
		FreshBuff();
	}

	public virtual void GoBuffDown(GameObject button)
	{
		TmpUIStat = -1;
		BuffFormulaPageNow++;
		FreshBuff();
	}

	public virtual void CloseBuff(GameObject button)
	{
		TmpUIStat = -1;
		ShowBuff = false;
		BuffFormulaRoot.SetActive(ShowBuff);
	}

	public virtual void OpenBuff(GameObject button)
	{
		TmpUIStat = -1;
		ShowBuff = true;
		BuffFormulaRoot.SetActive(ShowBuff);
		FreshBuff();
	}

	public virtual void CloseGold(GameObject button)
	{
		TmpUIStat = -1;
		ShowGold = false;
		GoldObject.SetActive(ShowGold);
	}

	public virtual void OpenGold(GameObject button)
	{
		TmpUIStat = -1;
		ShowGold = true;
		GoldObject.SetActive(ShowGold);
	}

	public virtual void CloseTitle(GameObject button)
	{
		TmpUIStat = -1;
		ShowTitle = false;
		InitTitleAction();
		TitleObject.SetActive(ShowTitle);
		// Closing the title binds the back button to GoArea again.
		UIManager.BindBackBtn(this, GoArea);
	}

	public virtual void PageUp(GameObject button)
	{
		TmpUIStat = -1;
		if (MapInfoData == null) return;
		NowInfoNodeID--;
		// Paging wraps, so stepping back from node 0 goes to the last node, MaxID - 1.
		if (NowInfoNodeID < 0) NowInfoNodeID = MapInfoData.MaxID - 1;
		FreshInfo();
	}

	public virtual void PageDown(GameObject button)
	{
		TmpUIStat = -1;
		if (MapInfoData == null) return;
		NowInfoNodeID++;
		// Stepping forward past the last node wraps to node 0.
		if (NowInfoNodeID >= MapInfoData.MaxID) NowInfoNodeID = 0;
		FreshInfo();
	}

	public virtual void InfoBack(GameObject button)
	{
		TmpUIStat = -1;
		ShowInfo = false;
		InfoObject.SetActive(ShowInfo);
	}

	public virtual void OpenNowInfo(GameObject button)
	{
		TmpUIStat = -1;
		NowInfoNodeID = NowNodeID;
		ShowInfo = true;
		InfoObject.SetActive(ShowInfo);
		FreshInfo();
	}

	public virtual void OpenInfo(GameObject button)
	{
		TmpUIStat = -1;
		string nodeName = button.gameObject.name;
		// The button name, after its first five characters, is a 1-based node number.
		// NowInfoNodeID stores it 0-based.
		int nodeNum = UnityScript.Lang.UnityBuiltins.parseInt(nodeName.Substring(5));
		ShowInfo = true;
		NowInfoNodeID = nodeNum - 1;
		// The node is only marked selected when its button is in the normal state.
		if (NodeButtonList[nodeNum - 1].GetButtonNormal()) NodeButtonList[nodeNum - 1].SetSelected(true);
		InfoObject.SetActive(ShowInfo);
		FreshInfo();
	}

	public virtual void InitTitleAction()
	{
		if (TitleAnimator != null) TitleAnimator.SetBool(TitleActionName, false);
	}

	public virtual IEnumerator CastTitleAction()
	{
		TitleObject.SetActive(true);
		Animator animator = TitleAnimator;
		if (animator != null) animator.SetBool(TitleActionName, true);
		UITweener[] tweeners = TitleTweeners;
		for (int i = 0; i < tweeners.Length; i++)
		{
			tweeners[i].enabled = true;
			tweeners[i].ResetToBeginning();
			tweeners[i].Play(true);
		}
		yield return new WaitForSeconds(TitleActionLastTime);
		// Unity's implicit bool check skips the reset if the animator has been destroyed during
		// the wait. The tweeners are left in their played state.
		if (animator) animator.SetBool(TitleActionName, false);
	}

	public virtual void OpenTitle(GameObject button)
	{
		TmpUIStat = -1;
		DoOpenTitle();
	}

	public virtual void DoOpenTitle()
	{
		ShowTitle = true;
		// The animation starts only while the title object is inactive, so reopening a visible
		// title does not restart it. The text is refreshed every time.
		if (!TitleObject.activeSelf) StartCoroutine(CastTitleAction());
		FreshTitle();
	}

	public virtual bool SetData(int areaID, int stageID, int mapID)
	{
		InitUI();
		UIManager.BindBackBtn(this, GoArea);
		AreaID = areaID;
		StageID = stageID;
		MapID = mapID;
		ShowInfo = false;
		NowInfoNodeID = 0;
		OnShowSigilEffect = false;
		// Each Close call takes a null button and clears its panel flag and object. CloseTitle
		// also rebinds the back button.
		CloseTitle(null);
		CloseGold(null);
		CloseBuff(null);
		CloseSigilInfo(null);
		bool result = FreshData();
		// The film plays only on an untouched map (node 0, no stars) when FreshStat is not set.
		// DoOpenTitle runs as its callback, so the title appears after the film.
		if (NowNodeID == 0 && NowMapStar == 0 && !FreshStat) UIManager.FilmUI.ShowFilm(MapID, -1, false, DoOpenTitle);
		if (!FreshStat) ShowEffect(0);
		// FreshStat lasts for one SetData call and is cleared every time.
		FreshStat = false;
		return result;
	}

	public virtual int GetBuffNum(int fid)
	{
		UArray saveArr = UIManager.PlayerNet.SaveArr;
		UArray mapSave = (UArray)saveArr[0];
		UArray sigilSave = (UArray)saveArr[5];
		UArray buffNums = (UArray)sigilSave[1];
		UArray extraBuffs = (UArray)sigilSave[4];
		int saveMapID = Convert.ToInt32(mapSave[1]);
		int saveValue2 = Convert.ToInt32(mapSave[2]);
		int saveValue3 = Convert.ToInt32(mapSave[3]);
		int saveValue4 = Convert.ToInt32(mapSave[4]);
		// The save counts only if its values 1 and 2 are non-negative and at least one of values 3
		// and 4 is non-negative.
		bool saveValid = (saveValue3 >= 0 || saveValue4 >= 0) && saveMapID >= 0 && saveValue2 >= 0;
		if (saveMapID == MapID && saveValid)
		{
			// Ids below the length of the count list index it directly. Ids from 100 to 199 are
			// searched in a list of [id, count] pairs. Any other case returns 0.
			if (fid < buffNums.length)
			{
				return Convert.ToInt32(buffNums[fid]);
			}
			if (fid >= 100 && fid < 200)
			{
				for (int n = 0; n < extraBuffs.length; n++)
				{
					UArray pair = (UArray)extraBuffs[n];
					int pairID = Convert.ToInt32(pair[0]);
					int pairNum = Convert.ToInt32(pair[1]);
					if (pairID == fid)
					{
						return pairNum;
					}
				}
			}
		}
		return 0;
	}

	public virtual void FreshBuff()
	{
		if (MapInfoData == null) return;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		UArray formulaIds = null;
		if (BuffFormulaShowType == 0) formulaIds = mapManager.FormulaType01Arr; else formulaIds = mapManager.FormulaType02Arr;
		int count = formulaIds.length;
		// The page count rounds up and is at least 1. For example, 7 formulas at 3 per page give 2
		// full pages plus 1, so 3 pages; an empty list gives 1 page.
		int extraPage = count % BuffFormulaMaxNum == 0 ? 0 : 1;
		int pageMax = count / BuffFormulaMaxNum + extraPage;
		if (pageMax <= 0) pageMax = 1;
		if (BuffFormulaPageNow > pageMax) BuffFormulaPageNow = pageMax;
		if (BuffFormulaPageNow < 1) BuffFormulaPageNow = 1;
		BuffFormulaPageMaxNum = pageMax;
		int start = (BuffFormulaPageNow - 1) * BuffFormulaMaxNum;
		string pageText = BuffFormulaPageNow + " / " + pageMax;
		int personValue = Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[4]);
		for (int n = 1; n <= BuffFormulaMaxNum; n++)
		{
			// Slots past the end of the list get a null formula, so stale entries from the
			// previous page are cleared.
			int index = start - 1 + n;
			if (index >= count)
			{
				BuffFormulaList[n - 1].SetData(UIManager, mapManager, null, 0, personValue);
			}
			else
			{
				int formulaId = Convert.ToInt32(formulaIds[index]);
				MapFormula formula = mapManager.GetFormulaData(formulaId);
				int buffNum = GetBuffNum(formulaId);
				BuffFormulaList[n - 1].SetData(UIManager, mapManager, formula, buffNum, personValue);
			}
		}
		UIManager.SetCompValue(string.Empty, pageText, true, BuffFormulaPageLabel, "UILabel", true);
		string passInfo = MapInfoData.PassInfo;
		UIManager.SetCompValue(string.Empty, passInfo, true, BuffInfoLabel, "UILabel", true);
	}

	public virtual void FreshTitle()
	{
		if (MapInfoData == null) return;
		int maxID = MapInfoData.MaxID;
		// The boss is taken from the last node, at index MaxID - 1.
		NodeContent bossNode = MapInfoData.NodeContentArr[maxID - 1];
		UIManager.SetCompValue(string.Empty, bossNode.BossInfo, true, TitleBossInfoLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, bossNode.Name, true, TitleBossNameLabel, "UILabel", true);
		UIManager.SetUIFromMapBossPicID(TitleBossHeadPic, MapID, -1, 1, !UIManager.UseDynamicMapObj);
		int areaIndex = MapInfoData.AreaID;
		if (areaIndex > -1 && areaIndex < TitleAreaPicArr.Length) UIManager.SetCompValue(null, TitleAreaPicArr[areaIndex], "Texture2D", TitleMapBackPic, "UITexture", true, true);
		Texture2D skillIcon = UIManager.PlayerPackData.GetSkillIcon(bossNode.SkillID);
		string skillName = string.Empty;
		// The skill name is looked up only when an icon was found; otherwise the label is cleared.
		if (skillIcon != null)
		{
			SkillInfoContent skill = UIManager.PlayerPackData.SkillInfoManager.GetSkill(bossNode.SkillID);
			if (skill != null) skillName = skill.Name;
		}
		UIManager.SetCompValue(null, skillIcon, "Texture2D", TitleBossSkillPic, "UITexture", true, true);
		UIManager.SetCompValue(string.Empty, skillName, true, TitleBossSkillNameLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, MapInfoData.Describe, true, TitleMapInfoLabel, "UILabel", true);
		if (TitleMapStar != null) TitleMapStar.SetStarNum(NowMapStar);
		int personLevel = Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[7]);
		// && binds tighter than ||, so sweep shows at three stars, or at any star when
		// PersonDataArr[7] is at least 3.
		if (NowMapStar == 3 || NowMapStar > 0 && personLevel >= 3) TitleSweepButton.SetActive(true); else TitleSweepButton.SetActive(false);
		for (int n = 0; n < ItemPicTexMaxNum; n++)
		{
			int dropID = bossNode.Drop.DropList[n].DropID;
			// A negative drop id hides the card info and still passes the id on to the texture.
			if (dropID < 0)
			{
				UIManager.SetCompValue(null, dropID, 2, TitleItemPicTex[n], "CardInfoTexture", true);
				TitleItemCardInfo[n].SetShow(false);
			}
			else
			{
				TitleItemCardInfo[n].SetShow(true);
				int dropType = bossNode.Drop.DropList[n].DropType;
				// Only index 1 of showData is filled, with card data when the type is 0 and skill
				// data otherwise. The skill branch first clears the card texture with -1.
				UArray showData = new UArray(new object[] { null, null, -1 });
				if (dropType == 0)
				{
					UIManager.SetCompValue(null, dropID, 2, TitleItemPicTex[n], "CardInfoTexture", true);
					showData[1] = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(dropID);
					TitleItemCardInfo[n].SetData(showData, UIManager, "CARD", false);
				}
				else
				{
					UIManager.SetCompValue(null, -1, 2, TitleItemPicTex[n], "CardInfoTexture", true);
					UIManager.SetCompValue(null, dropID, "Skill", TitleItemPicTex[n], "UITexture", true);
					showData[1] = UIManager.PlayerPackData.SkillInfoManager.GetSkill(dropID);
					TitleItemCardInfo[n].SetData(showData, UIManager, "SKILL", false);
				}
			}
		}
	}
}
