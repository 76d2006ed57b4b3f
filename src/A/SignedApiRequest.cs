using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace A
{
    /// <summary>
    /// Request whose parameters carry a signature, with verification of the signed reply.
    /// </summary>
    internal class SignedApiRequest : NUL
    {
        internal const string AppKey = "YOUR_APP_KEY";
        private const string AppSecret = "YOUR_APP_SECRET";
        private const string Salt = "YOUR_SALT";
        private const string SignaturePrefix = "YOUR_PREFIX";
        private const string SignatureSuffix = "YOUR_SUFFIX";
        private const string InterfaceUrl = "http://us.vendor.example/interface.php?";
        protected string LastSignature;

        /// <summary>
        /// Fixed parameters are added here; the timestamp and signature are added only when the
        /// request is sent.
        /// </summary>
        public SignedApiRequest()
          :base(YLM.I(4647), POM.I(0))
        {
            base.I.Add(new OUL(YLM.I(4728), YLM.I(4731)));
            base.I.Add(new OUL(YLM.I(4748), YLM.I(4757)));
            base.I.Add(new OUL(YLM.I(4766), YLM.I(4789)));
            base.I.Add(new OUL(YLM.I(4794), CHM.I().DB()));
            base.I.Add(new OUL(YLM.I(4799), CHM.I().I().ToString()));
            base.I.Add(new OUL(YLM.I(4810), CHM.I().Z()));
            base.I.Add(new OUL(YLM.I(4815), CHM.I().AB()));
            base.I.Add(new OUL(YLM.I(4824), CHM.I().I().ToString()));
            base.I.Add(new OUL(YLM.I(4831), CHM.I().CB()));
            base.I.Add(new OUL(YLM.I(4840), CHM.I().Z().ToString()));
            base.I.Add(new OUL(YLM.I(3987), CHM.I().BB()));
        }

        private static int CompareByName(JProperty left, JProperty right)
        {
            return string.Compare(left.Name, right.Name, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// The timestamp is added before sorting so that it is signed. The signature parameters are
        /// appended after the signed string is built, so they are never part of it. LastSignature
        /// keeps the value for comparison with the reply.
        /// </summary>
        protected void AddSignature()
        {
            long timestamp = FTL.Z(AUL.Z());
            base.I.Add(new OUL(YLM.I(2869), timestamp.ToString()));
            // Sorting by name makes the signed text independent of the order parameters were added
            // in.
            base.I.Sort(new Comparison<OUL>(SignedApiRequest.CompareByName));
            var builder = new StringBuilder();
            builder.Append(YLM.I(2172));
            this.AppendParameters(base.I, builder);
            builder.Append(YLM.I(2100));
            string signature = GVL.I(builder.ToString(), Encoding.UTF8);
            this.LastSignature = signature;
            base.I.Add(new OUL(YLM.I(2165), YLM.I(2172)));
            base.I.Add(new OUL(YLM.I(2237), signature));
        }

        /// <summary>
        /// Writes included parameters as compact JSON separated by commas, for example three
        /// included values give a,b,c with no trailing comma. Parameters where Z() is true or whose
        /// value is null are left out and do not affect the signature.
        /// </summary>
        private void AppendParameters(IList<OUL> parameters, StringBuilder builder)
        {
            OUL parameter;
            builder.Append(YLM.I(2406));
            int count = 0;
            using (IEnumerator<OUL> enumerator = parameters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    parameter = enumerator.Current;
                    if (!parameter.Z() && ((JProperty)parameter).Value.Type != JTokenType.Null)
                    {
                        if (count > 0)
                        {
                            builder.Append(',');
                        }
                        builder.Append(((JToken)parameter).ToString(Newtonsoft.Json.Formatting.None, EPM.I(0)));
                        ++count;
                    }
                }
            }
            builder.Append(YLM.I(2097));
        }

        protected override bool AB(object state)
        {
            // The signature must be added before base.AB sends the request, or the request goes
            // out unsigned.
            this.VB(2);
            this.AddSignature();
            this.RC();
            return base.AB(state);
        }

        /// <summary>
        /// Checks the reply envelope and strips its envelope fields before callers read it.
        /// </summary>
        protected override bool AB(JObject response)
        {
            bool valid = base.AB(response);
            if (!valid)
                return false;

            string echoedSignature = Convert.ToString(response[YLM.I(2237)]);

            if (!string.IsNullOrEmpty(this.LastSignature))
            {
                // A reply rejected by this comparison against the signature just sent fails before
                // the checksum is checked.
                if (GPM.I(echoedSignature, this.LastSignature))
                {
                    this.TB(YLM.I(4614));
                    return false;
                }
            }
            string responseChecksum = Convert.ToString(response[YLM.I(2827)]);
            // The raw timestamp text goes into the checksum, so it is read as sent rather than
            // re-formatted from the parsed value.
            string timestampText = Convert.ToString(response[YLM.I(2869)]);
            long timestamp = FPM.I(response[YLM.I(2869)]);
            DateTime serverTime = FTL.I(timestamp);
            // The server time is recorded only when AUL.I() reports false, so later replies do not
            // reset the clock offset.
            if (!AUL.I())
            {
                AUL.I(serverTime.ToLocalTime());
            }
            // The checksum field is excluded from the payload, matched ignoring case, since it
            // cannot cover itself.
            JObject payload = new JObject();
            using(var enumerator = response.Properties().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    JProperty property = enumerator.Current;
                    if (!string.Equals(property.Name, YLM.I(2827), StringComparison.InvariantCultureIgnoreCase))
                    {
                        payload.Add(property.Name, property.Value);
                    }
                }
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(YLM.I(2888));
            builder.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(timestampText)));
            builder.Append(YLM.I(2927));
            // The payload is serialized compactly with the same settings used for requests, and
            // the replacement runs before encoding.
            string content = ((JToken)payload).ToString(Newtonsoft.Json.Formatting.None, EPM.I(0)).Replace(YLM.I(4549), YLM.I(4552));
            builder.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(content)));
            builder.Append(YLM.I(2946));
            // The parts are base64 encoded, wrapped, encoded again and then hashed. The result is
            // upper-cased and compared case-sensitively, so the server must send an upper-case
            // checksum.
            string expected = GVL.I(Convert.ToBase64String(Encoding.UTF8.GetBytes(builder.ToString())), Encoding.UTF8).ToUpper();
            valid = string.Equals(responseChecksum, expected);
            if (!valid)
            {
                this.TB(YLM.I(4557));
            }
            // The envelope fields are removed even when validation fails.
            response.Remove(YLM.I(2827));
            response.Remove(YLM.I(2237));
            response.Remove(YLM.I(2869));
            return valid;
        }
    }
}
