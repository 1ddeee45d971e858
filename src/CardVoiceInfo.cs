/*
 * Holds a card's voice IDs in a fixed-size array whose slots all start at -1.
 */
using System;

[Serializable]
public class CardVoiceInfo
{
    public int[] CardVoiceIDArr;

    public CardVoiceInfo(int voiceIDMaxNum)
    {
        CardVoiceIDArr = new int[voiceIDMaxNum];
        for (int i = 0; i < voiceIDMaxNum; CardVoiceIDArr[i++] = -1) { }
    }
}
