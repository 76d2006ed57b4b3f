/*
 * Builds a request from name/value fields and signs it just before it is sent. The send override
 * AB(object) calls Sign, which adds a timestamp field, sorts every field by name, and writes them
 * into fixed opening and closing text. It then hashes that text with MD5 and appends two fields
 * after the hash, one of them the signature. The response override reads the whole body, trims it,
 * and reports success only when it equals one fixed text. Callers hand requests to the shared
 * static Queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace A
{
  internal class StatsRequest : MUL
  {
    internal const string AppKey = "YOUR_APP_KEY";
    internal const string AppSecret = "YOUR_APP_SECRET";
    private const string StatsUrl = "http://was-stats.syromex.com/stats/?";
    /// <summary>
    /// Shared by every instance; UsageReporter.Send hands each request to it.
    /// </summary>
    public static readonly XTL Queue = new XTL(1);

    public StatsRequest(params OUL[] fields)
      : base(YLM.I(4430))
    {
      this.I.AddRange((IEnumerable<OUL>) fields);
    }

    public void Add(params OUL[] fields)
    {
      this.I.AddRange((IEnumerable<OUL>) fields);
    }

    /// <summary>
    /// Used by Sign so the signed text has a fixed field order, whatever order the fields were
    /// added in.
    /// </summary>
    private static int CompareByName(OUL left, OUL right)
    {
      return string.Compare(left.Name, right.Name);
    }

    /// <summary>
    /// Wraps each field's name and value in fixed markers and separates fields with commas; a null
    /// value leaves the value part empty.
    /// </summary>
    private void AppendValues(IList<OUL> fields, StringBuilder builder)
    {
      int count = 0;
      builder.Append(YLM.I(2406));
      foreach (OUL field in fields)
      {
        if (count > 0)
          builder.Append(',');
        builder.Append(YLM.I(4420));
        builder.Append(field.Name);
        builder.Append(YLM.I(4423));
        if (field.Value != null)
          builder.Append(field.Value.ToString());
        builder.Append(YLM.I(4420));
        ++count;
      }
      builder.Append(YLM.I(2097));
    }

    private void Sign()
    {
      long timestamp = UnixTime.ToUnixSeconds(System.DateTime.Now.ToUniversalTime());
      this.I.Add(new OUL(YLM.I(2869), timestamp.ToString()));
      // The sort comes after the timestamp is added so the timestamp is signed too; the two fields
      // added after the hash are not part of the signed text.
      this.I.Sort(new Comparison<OUL>(StatsRequest.CompareByName));
      StringBuilder builder = new StringBuilder();
      builder.Append(YLM.I(2172));
      this.AppendValues((IList<OUL>) this.I, builder);
      builder.Append(YLM.I(2100));
      string signature = Md5Hash.ComputeHex(builder.ToString(), Encoding.UTF8);
      // Each Sign call appends three fields, so a second send of the same request would sign the
      // previous signature fields as well.
      this.I.Add(new OUL(YLM.I(2165), YLM.I(2172)));
      this.I.Add(new OUL(YLM.I(2237), signature));
    }

    protected override bool AB(object state)
    {
      // Signing here rather than at construction keeps the timestamp close to the actual send
      // time.
      this.Sign();
      return base.AB(state);
    }

    protected override bool AB(System.Net.HttpWebResponse response)
    {
      bool flag = false;
      using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
      {
        string str = streamReader.ReadToEnd();
        response.Close();
        // Only leading and trailing newlines and spaces are removed; a carriage return or tab left
        // in the body makes the comparison fail.
        str = str.Trim(new char[2]
        {
          '\n',
          ' '
        });
        if (str.Equals(YLM.I(3346)))
          flag = true;
      }
      return flag;
    }
  }
}
