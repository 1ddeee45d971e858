/*
 * Builds a nested catalog of IDs, four levels deep, and derives two reverse lookups from it: from
 * each data ID to a numeric code that encodes where the ID sits. SetData is the entry point. On
 * the first non-XML call it allocates the areas, fills area 0 from the hard-coded table in
 * SetBook, then indexes it. On later or XML-driven calls it only re-indexes the arrays it already
 * holds. Either way, the finished array and its count are handed to the BookDataInfo owner, which
 * also receives the two dictionaries.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 0618


/// <summary>
/// Serializable so the public fields, including Inited and the filled table, can be stored with
/// their owner; a stored Inited of true makes SetData reuse that table instead of rebuilding it.
/// </summary>
[Serializable]
public class BookDataInfoInner
{
    /// <summary>
    /// Number of areas allocated and scanned; it bounds the outer loops of both InitBookInfo and
    /// CreateDataDict. Only area 0 receives entries from SetBook, so raising this adds areas whose
    /// slots keep whatever their constructor gives them.
    /// </summary>
    public int BookInfoMaxNum = 1;
    /// <summary>
    /// Tree of areas, then types, then elements, then ID slots, each slot holding a DataIDList;
    /// walked by index in CreateDataDict and written by index in SetBook.
    /// </summary>
    public BookAreaInfo[] BookInfoArr;
    /// <summary>
    /// Guards the one-time fill: false sends SetData down the InitBookInfo path, and after that
    /// first fill it stays true, so later calls only re-index.
    /// </summary>
    public bool Inited = false;
    /// <summary>
    /// Resolves the sibling CardDataInfo component on the owner's GameObject (null in Unity if none
    /// is attached), then either re-indexes or builds the table. It finishes by publishing the
    /// array reference and count to the owner. The owner shares this same array object, so later
    /// edits through either side are seen by both.
    /// </summary>
    public virtual void SetData(bool usexml, BookDataInfo cinfo)
    {
        cinfo.CardInfoManager = cinfo.gameObject.GetComponent<CardDataInfo>();
        // With usexml true the table is taken as already loaded, and only the lookups are rebuilt;
        // the hard-coded table is never written on this path, even if Inited is still false.
        if (usexml || Inited)
        {
            CreateDataDict(cinfo);
        }
        else
        {
            // Inited is set only after InitBookInfo returns, so an exception inside it leaves
            // Inited false and the next call tries the full build again.
            InitBookInfo(cinfo);
            Inited = true;
        }
        // Published after both branches so the owner always ends up pointing at the array that was
        // just indexed.
        cinfo.BookInfoArr = BookInfoArr;
        cinfo.BookInfoMaxNum = BookInfoMaxNum;
    }
    /// <summary>
    /// Rebuilds the owner's ID-to-code lookups from scratch by walking every slot of every element,
    /// type and area within the NumMax counts. Card IDs go to CardBookIDDict and the rest to
    /// SkillBookIDDict, chosen by each slot's CardType. It needs BookInfoArr to hold at least
    /// BookInfoMaxNum areas, each with lists at least as long as its NumMax counts.
    /// </summary>
    public virtual void CreateDataDict(BookDataInfo cinfo)
    {
        // Dictionaries are created lazily and then cleared, so repeated calls never keep mappings
        // from an earlier table.
        if (cinfo.CardBookIDDict == null) cinfo.CardBookIDDict = new Dictionary<int, int>();
        if (cinfo.SkillBookIDDict == null) cinfo.SkillBookIDDict = new Dictionary<int, int>();
        cinfo.CardBookIDDict.Clear();
        cinfo.SkillBookIDDict.Clear();
        // Loop bounds come from the stored NumMax counts, not the list lengths, so entries beyond
        // a count are never indexed even if SetBook wrote them.
        for (int i = 0; i < BookInfoMaxNum; i++)
        {
            int area_max = BookInfoArr[i].BookAreaInfoNumMax;
            BookAreaInfo area = BookInfoArr[i];
            // area and BookInfoArr[i] are the same object; the bound is read through the long path
            // and the child through the short one, with identical results.
            for (int j = 0; j < area_max; j++)
            {
                int type_max = BookInfoArr[i].InfoList[j].BookTypeInfoNumMax;
                BookTypeInfo type = area.InfoList[j];
                for (int k = 0; k < type_max; k++)
                {
                    int element_max = BookInfoArr[i].InfoList[j].InfoList[k].BookElementInfoNumMax;
                    BookElementInfo element = type.InfoList[k];
                    // l indexes the ID slots within one element; each slot gets its own code and
                    // may hold several data IDs.
                    for (int l = 0; l < element_max; l++)
                    {
                        // Code packs the position as decimal digits: area 0, type 2, element 1,
                        // slot 3 gives 0 + 2000 + 100 + 3 = 2103. It stays unique only while j, k
                        // and l each stay below 10, 10 and 100 respectively; past that, two
                        // positions can share a code.
                        int bookid = i * 10000 + j * 1000 + k * 100 + l;

                        int m = 0;
                        BookIDInfo id_info = element.InfoList[l];
                        int idmax = id_info.BookIDInfoNumMax;
                        // The code is stored on the slot even when every ID in it is empty, so
                        // each visited slot carries its position afterwards.
                        id_info.Code = bookid;
                        // Only the first BookIDInfoNumMax IDs are read; the rest of DataIDList are
                        // not scanned.
                        for (m = 0; m < idmax; m++)
                        {
                            int id = id_info.DataIDList[m];
                            // Negative IDs are treated as empty slots and skipped, so they never
                            // affect MaxID or either dictionary.
                            if (id > -1)
                            {
                                if (id > id_info.MaxID) id_info.MaxID = id;
                                // CardType belongs to the slot and is not assigned anywhere in
                                // this class, so every ID in one slot lands in the same
                                // dictionary.
                                if (id_info.CardType == true)
                                {
                                    // ContainsKey keeps the first mapping found in i, j, k, l, m
                                    // order; a repeated card ID keeps the code of its earliest
                                    // slot, and the later one is silently dropped.
                                    if (!cinfo.CardBookIDDict.ContainsKey(id)) cinfo.CardBookIDDict.Add(id, bookid);
                                }
                                else
                                {
                                    // Same first-wins rule for non-card IDs. Card and skill IDs
                                    // live in separate dictionaries, so the same number can map to
                                    // different codes in each.
                                    if (!cinfo.SkillBookIDDict.ContainsKey(id)) cinfo.SkillBookIDDict.Add(id, bookid);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// First-time build: replaces any existing array with BookInfoMaxNum fresh areas, writes the
    /// hard-coded IDs, then indexes them. Order matters, because SetBook needs the areas allocated
    /// and CreateDataDict needs the IDs written.
    /// </summary>
    public virtual void InitBookInfo(BookDataInfo cinfo)
    {
        BookInfoArr = new BookAreaInfo[BookInfoMaxNum];
        for (int i = 0; i < BookInfoMaxNum; i++)
        {
            // Area 0 is constructed with true and every other area with false; SetBook writes only
            // into area 0.
            BookInfoArr[i] = new BookAreaInfo(i == 0);
        }
        // Must run after allocation and before CreateDataDict; indexing first would record codes
        // only for slots holding no data IDs yet.
        SetBook();
        CreateDataDict(cinfo);
    }
    /// <summary>
    /// Writes fixed data IDs into area 0 slot by slot, one statement per ID. It needs every list it
    /// touches to exist already with enough entries: up to index 4 in the types, 6 in the elements
    /// and 3 in DataIDList; otherwise indexing throws. Slots it does not write keep their
    /// constructed values.
    /// </summary>
    public virtual void SetBook()
    {
        //トラップ
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[0].DataIDList[0] = 104;//ファイアトラップ
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[0].DataIDList[1] = 105;//アースフラットトラップ
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[0].DataIDList[2] = 106;//リバースグラビティトラップ

        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[1].DataIDList[0] = 101;//落石トラップ
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[1].DataIDList[1] = 102;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[1].DataIDList[2] = 103;//アイスフラットトラップ

        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[2].DataIDList[0] = 107;//回転魔法陣
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[2].DataIDList[1] = 108;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[2].DataIDList[2] = 109;//拡散魔法陣

        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[3].DataIDList[0] = 113;//ファイアフロア
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[3].DataIDList[1] = 114;//ファイアウォール
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[3].DataIDList[2] = 115;//アースフロア

        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[4].DataIDList[0] = 116;//アースウォール
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[4].DataIDList[1] = 117;//ポイズンフロア
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[4].DataIDList[2] = 118;//ポイズンウォール

        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[5].DataIDList[0] = 110;//風の渓谷
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[5].DataIDList[1] = 111;//氷の回廊
        BookInfoArr[0].InfoList[0].InfoList[0].InfoList[5].DataIDList[2] = 112;//秘薬の泉

        //パワーアップトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[0].DataIDList[0] = 5105;//ファイアトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[0].DataIDList[1] = 5106;//アースフラットトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[0].DataIDList[2] = 5107;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[0].DataIDList[3] = 5108;//ファイアフロア

        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[1].DataIDList[0] = 5101;//落石トラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[1].DataIDList[1] = 5102;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[1].DataIDList[2] = 5103;//アイスフラットトラップ
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[1].DataIDList[3] = 5104;//アースフロア

        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[2].DataIDList[0] = 5109;//アースウォール
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[2].DataIDList[1] = 5110;//ポイズンフロア
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[2].DataIDList[2] = 5111;//ポイズンウォール
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[2].DataIDList[3] = 5112;//風の渓谷

        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[3].DataIDList[0] = 5113;//回転魔法陣
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[3].DataIDList[1] = 5114;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[3].DataIDList[2] = 5115;//拡散魔法陣
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[3].DataIDList[3] = 5116;//ファイアウォール

        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[4].DataIDList[0] = 5117;//アースウォール
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[4].DataIDList[1] = 5118;//ポイズンフロア
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[4].DataIDList[2] = 5119;//ポイズンウォール
        BookInfoArr[0].InfoList[0].InfoList[1].InfoList[4].DataIDList[3] = 5120;//氷の回廊

        //メガネトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[0].DataIDList[0] = 2101;//ファイアトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[0].DataIDList[1] = 2102;//アースフラットトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[0].DataIDList[2] = 2103;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[0].DataIDList[3] = 2104;//ファイアフロア

        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[1].DataIDList[0] = 2105;//落石トラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[1].DataIDList[1] = 2106;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[1].DataIDList[2] = 2107;//アイスフラットトラップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[1].DataIDList[3] = 2108;//アースフロア

        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[2].DataIDList[0] = 2109;//アースウォール
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[2].DataIDList[1] = 2110;//ポイズンフロア
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[2].DataIDList[2] = 2111;//ポイズンウォール
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[2].DataIDList[3] = 2112;//風の渓谷

        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[3].DataIDList[0] = 2113;//回転魔法陣
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[3].DataIDList[1] = 2114;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[3].DataIDList[2] = 2115;//拡散魔法陣
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[3].DataIDList[3] = 2116;//ファイアウォール

        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[4].DataIDList[0] = 2117;//アースウォール
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[4].DataIDList[1] = 2118;//ポイズンフロア
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[4].DataIDList[2] = 2119;//ポイズンウォール
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[4].DataIDList[3] = 2120;//氷の回廊

        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[5].DataIDList[0] = 2121;//秘薬の泉
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[5].DataIDList[1] = 2122;//火炎草
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[5].DataIDList[2] = 2123;//毒消し草
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[5].DataIDList[3] = 2124;//聖水

        // Slot 6 of this element gets code 206; if BookElementInfoNumMax for element 2 is below 7,
        // these four IDs are written but CreateDataDict never indexes them.
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[6].DataIDList[0] = 2125;//高速詠唱
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[6].DataIDList[1] = 2126;//魔力アップ
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[6].DataIDList[2] = 2127;
        BookInfoArr[0].InfoList[0].InfoList[2].InfoList[6].DataIDList[3] = 2128;

        //付加設置
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[0].DataIDList[0] = 1;//火炎草
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[0].DataIDList[1] = 2;//毒消し草
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[0].DataIDList[2] = 3;//聖水

        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[1].DataIDList[0] = 10;//高速詠唱
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[1].DataIDList[1] = 11;//魔力アップ
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[1].DataIDList[2] = 12;

        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[2].DataIDList[0] = 13;//ファイアトラップ
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[2].DataIDList[1] = 14;//アースフラットトラップ
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[2].DataIDList[2] = 15;//リバースグラビティトラップ

        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[3].DataIDList[0] = 16;//落石トラップ
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[3].DataIDList[1] = 17;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[3].DataIDList[2] = 18;//アイスフラットトラップ

        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[4].DataIDList[0] = 7;//回転魔法陣
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[4].DataIDList[1] = 8;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[4].DataIDList[2] = 9;//拡散魔法陣

        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[5].DataIDList[0] = 4;//秘薬の泉
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[5].DataIDList[1] = 5;
        BookInfoArr[0].InfoList[1].InfoList[0].InfoList[5].DataIDList[2] = 6;

        //付加設置パワーアップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[0].DataIDList[0] = 5001;//火炎草
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[0].DataIDList[1] = 5002;//毒消し草
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[0].DataIDList[2] = 5003;//聖水
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[0].DataIDList[3] = 5004;//秘薬の泉

        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[1].DataIDList[0] = 5009;//回転魔法陣
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[1].DataIDList[1] = 5010;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[1].DataIDList[2] = 5011;//拡散魔法陣
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[1].DataIDList[3] = 5012;

        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[2].DataIDList[0] = 5013;//ファイアトラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[2].DataIDList[1] = 5014;//アースフラットトラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[2].DataIDList[2] = 5015;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[2].DataIDList[3] = 5016;

        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[3].DataIDList[0] = 5017;//落石トラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[3].DataIDList[1] = 5018;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[3].DataIDList[2] = 5019;//アイスフラットトラップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[3].DataIDList[3] = 5020;

        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[4].DataIDList[0] = 5005;//高速詠唱
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[4].DataIDList[1] = 5006;//魔力アップ
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[4].DataIDList[2] = 5007;
        BookInfoArr[0].InfoList[1].InfoList[1].InfoList[4].DataIDList[3] = 5008;

        //付加設置めがね
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[0].DataIDList[0] = 2001;//火炎草
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[0].DataIDList[1] = 2002;//毒消し草
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[0].DataIDList[2] = 2003;//聖水
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[0].DataIDList[3] = 2004;//秘薬の泉

        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[1].DataIDList[0] = 2005;//回転魔法陣
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[1].DataIDList[1] = 2006;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[1].DataIDList[2] = 2007;//拡散魔法陣
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[1].DataIDList[3] = 2008;

        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[2].DataIDList[0] = 2009;//ファイアトラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[2].DataIDList[1] = 2010;//アースフラットトラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[2].DataIDList[2] = 2011;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[2].DataIDList[3] = 2012;

        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[3].DataIDList[0] = 2013;//落石トラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[3].DataIDList[1] = 2014;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[3].DataIDList[2] = 2015;//アイスフラットトラップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[3].DataIDList[3] = 2016;

        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[4].DataIDList[0] = 2017;//高速詠唱
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[4].DataIDList[1] = 2018;//魔力アップ
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[4].DataIDList[2] = 2019;
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[4].DataIDList[3] = 2020;

        // Slot 5 of type 1, element 2, indexed to code 1205; its four IDs carry no trailing
        // comments.
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[5].DataIDList[0] = 2021;
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[5].DataIDList[1] = 2022;
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[5].DataIDList[2] = 2023;
        BookInfoArr[0].InfoList[1].InfoList[2].InfoList[5].DataIDList[3] = 2024;
        //レッドスライム
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[0].DataIDList[0] = 216;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[0].DataIDList[1] = 217;//アースフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[0].DataIDList[2] = 218;//アイスフラットトラップ

        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[1].DataIDList[0] = 213;//落石トラップ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[1].DataIDList[1] = 214;//解毒スプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[1].DataIDList[2] = 215;//ポイズンフラットトラップ

        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[2].DataIDList[0] = 201;//回転魔法陣
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[2].DataIDList[1] = 202;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[2].DataIDList[2] = 203;//拡散魔法陣

        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[3].DataIDList[0] = 204;//ファイアフロア
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[3].DataIDList[1] = 205;//ファイアウォール
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[3].DataIDList[2] = 206;//自己修復

        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[4].DataIDList[0] = 210;//強運アップ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[4].DataIDList[1] = 211;//アースウォール
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[4].DataIDList[2] = 212;//ポイズンフロア

        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[5].DataIDList[0] = 207;//バトルライフ
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[5].DataIDList[1] = 208;//無敵
        BookInfoArr[0].InfoList[2].InfoList[0].InfoList[5].DataIDList[2] = 209;//重力無効

        //パワーアップ版
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[0].DataIDList[0] = 5217;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[0].DataIDList[1] = 5218;//アースフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[0].DataIDList[2] = 5219;//アイスフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[0].DataIDList[3] = 5220;//指定ID変更

        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[1].DataIDList[0] = 5213;//落石トラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[1].DataIDList[1] = 5214;//解毒スプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[1].DataIDList[2] = 5215;//ポイズンフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[1].DataIDList[3] = 5216;//自己申請

        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[2].DataIDList[0] = 5201;//回転魔法陣
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[2].DataIDList[1] = 5202;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[2].DataIDList[2] = 5203;//拡散魔法陣
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[2].DataIDList[3] = 5204;//強運アップ

        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[3].DataIDList[0] = 5205;//ファイアフロア
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[3].DataIDList[1] = 5206;//ファイアウォール
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[3].DataIDList[2] = 5207;//アースウォール
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[3].DataIDList[3] = 5208;//ポイズンフロア

        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[4].DataIDList[0] = 5209;//バトルライフ
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[4].DataIDList[1] = 5210;//無敵
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[4].DataIDList[2] = 5211;//重力無効
        BookInfoArr[0].InfoList[2].InfoList[1].InfoList[4].DataIDList[3] = 5212;//自己修復

        //めがね版
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[0].DataIDList[0] = 2201;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[0].DataIDList[1] = 2202;//アースフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[0].DataIDList[2] = 2203;//アイスフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[0].DataIDList[3] = 2204;//指定ID変更

        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[1].DataIDList[0] = 2205;//落石トラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[1].DataIDList[1] = 2206;//解毒スプラッシュトラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[1].DataIDList[2] = 2207;//ポイズンフラットトラップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[1].DataIDList[3] = 2208;//自己修復

        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[2].DataIDList[0] = 2209;//回転魔法陣
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[2].DataIDList[1] = 2210;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[2].DataIDList[2] = 2211;//拡散魔法陣
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[2].DataIDList[3] = 2212;//強運アップ

        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[3].DataIDList[0] = 2213;//ファイアフロア
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[3].DataIDList[1] = 2214;//ファイアウォール
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[3].DataIDList[2] = 2215;//アースウォール
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[3].DataIDList[3] = 2216;//ポイズンフロア

        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[4].DataIDList[0] = 2217;//バトルライフ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[4].DataIDList[1] = 2218;//無敵
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[4].DataIDList[2] = 2219;//重力無効
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[4].DataIDList[3] = 2220;//高速詠唱

        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[5].DataIDList[0] = 2221;//火炎草
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[5].DataIDList[1] = 2222;//毒消し草
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[5].DataIDList[2] = 2223;//聖水
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[5].DataIDList[3] = 2224;//魔力アップ

        // Slot 6 of type 2, element 2, code 2206; indexed only if BookElementInfoNumMax for this
        // element is at least 7.
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[6].DataIDList[0] = 2225;//秘薬の泉
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[6].DataIDList[1] = 2226;//高速詠唱
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[6].DataIDList[2] = 2227;//魔力アップ
        BookInfoArr[0].InfoList[2].InfoList[2].InfoList[6].DataIDList[3] = 2228;//付加設置

        //グリーンスライム
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[0].DataIDList[0] = 310;//アースフラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[0].DataIDList[1] = 311;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[0].DataIDList[2] = 312;//アイスフラットトラップ

        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[1].DataIDList[0] = 304;//落石トラップ
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[1].DataIDList[1] = 305;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[1].DataIDList[2] = 306;//回復フラットトラップ

        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[2].DataIDList[0] = 313;//回転魔法陣
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[2].DataIDList[1] = 314;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[2].DataIDList[2] = 315;//拡散魔法陣

        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[3].DataIDList[0] = 316;//アースウォール
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[3].DataIDList[1] = 317;//ポイズンフロア
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[3].DataIDList[2] = 318;//ポイズンウォール

        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[4].DataIDList[0] = 301;//特殊フロア
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[4].DataIDList[1] = 302;//呪いフロア
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[4].DataIDList[2] = 303;//土砂崩れ

        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[5].DataIDList[0] = 307;//普通の盾
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[5].DataIDList[1] = 308;//普通の杖
        BookInfoArr[0].InfoList[3].InfoList[0].InfoList[5].DataIDList[2] = 309;//普通の鎧

        //パワーアップ版
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[0].DataIDList[0] = 5309;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[0].DataIDList[1] = 5310;//アースフラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[0].DataIDList[2] = 5311;//アイスフラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[0].DataIDList[3] = 5312;//特殊フロア

        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[1].DataIDList[0] = 5305;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[1].DataIDList[1] = 5306;//穴掘りトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[1].DataIDList[2] = 5307;//回復フラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[1].DataIDList[3] = 5308;//呪いフロア

        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[2].DataIDList[0] = 5313;//回転魔法陣
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[2].DataIDList[1] = 5314;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[2].DataIDList[2] = 5315;//拡散魔法陣
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[2].DataIDList[3] = 5316;//土砂崩れ

        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[3].DataIDList[0] = 5317;//アースウォール
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[3].DataIDList[1] = 5318;//ポイズンフロア
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[3].DataIDList[2] = 5319;//ポイズンウォール
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[3].DataIDList[3] = 5320;//普通の盾

        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[4].DataIDList[0] = 5301;//火炎草
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[4].DataIDList[1] = 5302;//毒消し草
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[4].DataIDList[2] = 5303;//聖水
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[4].DataIDList[3] = 5304;//回復草

        // Slot 5 of type 3, element 1, code 3105: 5321 to 5323 only; whether the untouched fourth
        // entry is skipped depends on it being negative or on BookIDInfoNumMax being 3.
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[5].DataIDList[0] = 5321;//普通の杖
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[5].DataIDList[1] = 5322;//普通の鎧
        BookInfoArr[0].InfoList[3].InfoList[1].InfoList[5].DataIDList[2] = 5323;//鉄壁

        //めがね版
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[0].DataIDList[0] = 2301;//リバースグラビティトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[0].DataIDList[1] = 2302;//アースフラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[0].DataIDList[2] = 2303;//アイスフラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[0].DataIDList[3] = 2304;//特殊フロア

        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[1].DataIDList[0] = 2305;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[1].DataIDList[1] = 2306;//穴掘りトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[1].DataIDList[2] = 2307;//回復フラットトラップ
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[1].DataIDList[3] = 2308;//呪いフロア

        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[2].DataIDList[0] = 2309;//回転魔法陣
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[2].DataIDList[1] = 2310;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[2].DataIDList[2] = 2311;//拡散魔法陣
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[2].DataIDList[3] = 2312;//土砂崩れ

        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[3].DataIDList[0] = 2313;//アースウォール
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[3].DataIDList[1] = 2314;//ポイズンフロア
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[3].DataIDList[2] = 2315;//ポイズンウォール
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[3].DataIDList[3] = 2316;//普通の盾

        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[4].DataIDList[0] = 2317;//火炎草
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[4].DataIDList[1] = 2318;//毒消し草
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[4].DataIDList[2] = 2319;//聖水
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[4].DataIDList[3] = 2320;//回復草

        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[5].DataIDList[0] = 2321;//普通の杖
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[5].DataIDList[1] = 2322;//普通の鎧
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[5].DataIDList[2] = 2323;//鉄壁
        BookInfoArr[0].InfoList[3].InfoList[2].InfoList[5].DataIDList[3] = 2324;//付加設置

        //青スライム
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[0].DataIDList[0] = 407;//回転魔法陣
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[0].DataIDList[1] = 408;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[0].DataIDList[2] = 409;//拡散魔法陣

        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[1].DataIDList[0] = 404;//アースフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[1].DataIDList[1] = 405;//アイスフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[1].DataIDList[2] = 406;//指定ID変更

        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[2].DataIDList[0] = 413;//特殊フロア
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[2].DataIDList[1] = 414;//ファイアフロア
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[2].DataIDList[2] = 415;//ポイズンフロア

        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[3].DataIDList[0] = 410;//穴掘りトラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[3].DataIDList[1] = 411;//ポイズンスプラッシュトラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[3].DataIDList[2] = 412;//ファイアウォール

        // Slot 4 of type 4, element 0, code 4004, holding 416 to 418 like its siblings.
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[4].DataIDList[0] = 416;//スタミナアップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[4].DataIDList[1] = 417;//アースウォール
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[4].DataIDList[2] = 418;//重力無効addplace

        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[5].DataIDList[0] = 401;//回復フラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[5].DataIDList[1] = 402;//転送トラップ
        BookInfoArr[0].InfoList[4].InfoList[0].InfoList[5].DataIDList[2] = 403;//土砂崩れ

        //パワーアップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[0].DataIDList[0] = 5405;//アースフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[0].DataIDList[1] = 5406;//アイスフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[0].DataIDList[2] = 5407;//指定ID変更
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[0].DataIDList[3] = 5408;//ファイアフロア

        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[1].DataIDList[0] = 5401;//回復フラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[1].DataIDList[1] = 5402;//転送トラップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[1].DataIDList[2] = 5403;//穴堀りトラップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[1].DataIDList[3] = 5404;//ポイズンスプラッシュトラップ

        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[2].DataIDList[0] = 5413;//回転魔法陣
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[2].DataIDList[1] = 5414;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[2].DataIDList[2] = 5415;//拡散魔法陣
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[2].DataIDList[3] = 5416;//土砂崩れ

        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[3].DataIDList[0] = 5409;//特殊フロア
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[3].DataIDList[1] = 5410;//ポイズンフロア
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[3].DataIDList[2] = 5411;//ファイアウォール
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[3].DataIDList[3] = 5412;//アースウォール

        // Slot 4 of type 4, element 1, code 4104, holding 5417 to 5420, the highest IDs in this
        // element.
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[4].DataIDList[0] = 5417;//スタミナアップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[4].DataIDList[1] = 5418;//重力無効
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[4].DataIDList[2] = 5419;//強運アップ
        BookInfoArr[0].InfoList[4].InfoList[1].InfoList[4].DataIDList[3] = 5420;//自己修復

        //めがね
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[0].DataIDList[0] = 2401;//アースフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[0].DataIDList[1] = 2402;//アイスフラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[0].DataIDList[2] = 2403;//指定ID変更
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[0].DataIDList[3] = 2404;//ファイアフロア

        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[1].DataIDList[0] = 2405;//回復フラットトラップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[1].DataIDList[1] = 2406;//転送トラップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[1].DataIDList[2] = 2407;//穴堀りトラップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[1].DataIDList[3] = 2408;//ポイズンスプラッシュトラップ

        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[2].DataIDList[0] = 2409;//回転魔法陣
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[2].DataIDList[1] = 2410;//ジグザグ魔法陣
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[2].DataIDList[2] = 2411;//拡散魔法陣
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[2].DataIDList[3] = 2412;//土砂崩れ

        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[3].DataIDList[0] = 2413;//特殊フロア
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[3].DataIDList[1] = 2414;//ポイズンフロア
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[3].DataIDList[2] = 2415;//ファイアウォール
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[3].DataIDList[3] = 2416;//アースウォール

        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[4].DataIDList[0] = 2417;//スタミナアップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[4].DataIDList[1] = 2418;//重力無効
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[4].DataIDList[2] = 2419;//強運アップ
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[4].DataIDList[3] = 2420;//自己修復

        // Last slot written, code 4205; with type 4 the highest type index used, the area's
        // BookAreaInfoNumMax must be at least 5 for CreateDataDict to reach any of type 4.
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[5].DataIDList[0] = 2421;//火炎草
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[5].DataIDList[1] = 2422;//毒消し草
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[5].DataIDList[2] = 2423;//聖水
        BookInfoArr[0].InfoList[4].InfoList[2].InfoList[5].DataIDList[3] = 2424;//回復草
    }
}
