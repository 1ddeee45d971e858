[System.Serializable]
public partial class NameCheck : UnityEngine.MonoBehaviour
{
    // Methods
    public virtual int CheckString(string str)
    {
        // Returns -1 for an empty string, 0 when any listed word occurs inside it, and 1
        // otherwise.
        int result = 0;
        if (str.Length < 1)
        {
            result = -1;
        }
        else
        {
            int num = 0;
            for (num = 0; num < this.MaxStringNum; ++num)
            {
                // Empty entries are the padding after the loaded words, and IndexOf of an empty
                // string returns 0, so without this skip every name would fail.
                if (this.BadString[num] == string.Empty) continue;
                // Matches substrings, not whole words: with "ab" listed, "xaby" gives IndexOf 1,
                // so the result is 0.
                if (str.IndexOf(this.BadString[num]) >= 0)
                {
                    result = 0;
                    return result;
                }
            }
            result = 1;
        }
        return result;
    }

    public virtual void Start()
    {
        this.InitBadString();
    }

    /// <summary>
    /// Fills BadString with MaxStringNum entries: the words of NameCheckWords.txt (embedded in this
    /// assembly, one word a line, blank lines skipped) in order, then empty strings.
    /// </summary>
    public virtual void InitBadString()
    {
        // Each call builds a fresh array, so a reload discards earlier entries.
        this.BadString = new string[this.MaxStringNum];
        int num = 0;
        System.IO.Stream stream = typeof(NameCheck).Assembly.GetManifestResourceStream("NameCheckWords.txt");
        using (System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8))
        {
            string line;
            // Once the array is full, further lines are not read.
            while (num < this.MaxStringNum && (line = reader.ReadLine()) != null)
            {
                // Trimming first makes a line of only spaces count as blank.
                line = line.Trim();
                if (line.Length < 1) continue;
                this.BadString[num] = line;
                ++num;
            }
        }
        // Fills the unused slots so that each slot CheckString scans holds a string.
        for (; num < this.MaxStringNum; ++num)
        {
            this.BadString[num] = string.Empty;
        }
    }

    // Fields
    public int MaxStringNum = 10000;
    public string[] BadString;
}
