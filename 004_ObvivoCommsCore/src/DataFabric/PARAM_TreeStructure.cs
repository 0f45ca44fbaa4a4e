#if USEDWIN
#endif
using System;
namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
        public partial class TreeStructure
		{
			public void CheckGas (SYSTEMDATAKONST lConstParam)
			{
				double xPREP;
				bool autChyba;

				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
					||(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
					&& (SystemData.Hutnota < Constants.MezDolniHutnota[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.Hutnota > Constants.MezHorniHutnota[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ad"),Constants.MezDolniHutnota[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniHutnota[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
					&& (SystemData.CO2 < Constants.MezDolniCO2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.CO2 > Constants.MezHorniCO2[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ae"),Constants.MezDolniCO2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniCO2[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
					&& (SystemData.N2_H2 < Constants.MezDolniN2_H2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.N2_H2 > Constants.MezHorniN2_H2[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_af"),Constants.MezDolniN2_H2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniN2_H2[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                     || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
					&& ((lConstParam.iVerzeSW > 0 && lConstParam.iVerzeSW < 1.12 && !lConstParam.UmiBytCORTEX)
					&& (SystemData.N2_H2 < Constants.MezDolniH2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] || SystemData.N2_H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy])
					|| ((lConstParam.VerzeSWRaw[19] == 0 || lConstParam.iVerzeSW >= 1.12 || lConstParam.UmiBytCORTEX)
					&& (SystemData.H2 < Constants.MezDolniH2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] || SystemData.H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy])));
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ag"),Constants.MezDolniH2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
					&& (SystemData.SpalneTeplo < Constants.MezDolniSpalneTeplo[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.SpalneTeplo > Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ah"),Constants.MezDolniSpalneTeplo[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy]*Constants.DigitJednotek[SystemData.TypSpalneTeploDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypSpalneTeploDefaultJednotka],Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy]*Constants.DigitJednotek[SystemData.TypSpalneTeploDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypSpalneTeploDefaultJednotka]),SystemData);
				}
				xPREP = 92.819f * (0.51447f * (SystemData.Hutnota * 1.204447f)
					+ 0.05603f - 0.0065689f * SystemData.N2_H2 - 0.01f * SystemData.CO2);
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD
                    || (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2)
				    && (xPREP < Constants.MezDolniSpalneTeplo[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| xPREP > Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ai")),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.H2 < Constants.MezDolniH2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ag"),Constants.MezDolniH2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.H2S < Constants.MezDolniH2S[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.H2S > Constants.MezHorniH2S[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ax"),Constants.MezDolniH2S[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniH2S[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.He < Constants.MezDolniHe[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.He > Constants.MezHorniHe[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ar"),Constants.MezDolniHe[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniHe[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.H2O < Constants.MezDolniH2O[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.H2O > Constants.MezHorniH2O[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_az"),Constants.MezDolniH2O[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniH2O[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.O2 < Constants.MezDolniO2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.O2 > Constants.MezHorniO2[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a0"),Constants.MezDolniO2[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniO2[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.Ar < Constants.MezDolniAr[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.Ar > Constants.MezHorniAr[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a1"),Constants.MezDolniAr[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniAr[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.CO < Constants.MezDolniCO[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.CO > Constants.MezHorniCO[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a2"),Constants.MezDolniCO[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniCO[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C1H4 < Constants.MezDolniC1H4[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C1H4 > Constants.MezHorniC1H4[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a3"),Constants.MezDolniC1H4[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC1H4[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C2H6 < Constants.MezDolniC2H6[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C2H6 > Constants.MezHorniC2H6[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a4"),Constants.MezDolniC2H6[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC2H6[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C3H8 < Constants.MezDolniC3H8[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C3H8 > Constants.MezHorniC3H8[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a5"),Constants.MezDolniC3H8[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC3H8[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.iC4H10 < Constants.MezDolniiC4H10[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.iC4H10 > Constants.MezHorniiC4H10[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a6"),Constants.MezDolniiC4H10[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniiC4H10[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.nC4H10 < Constants.MezDolninC4H10[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.nC4H10 > Constants.MezHorninC4H10[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_al"),Constants.MezDolninC4H10[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorninC4H10[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.iC5H12 < Constants.MezDolniiC5H12[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.iC5H12 > Constants.MezHorniiC5H12[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a7"),Constants.MezDolniiC5H12[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniiC5H12[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.nC5H12 < Constants.MezDolninC5H12[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.nC5H12 > Constants.MezHorninC5H12[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a8"),Constants.MezDolninC5H12[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorninC5H12[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C6H14 < Constants.MezDolniC6H14[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C6H14 > Constants.MezHorniC6H14[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_a9"),Constants.MezDolniC6H14[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC6H14[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C7H16 < Constants.MezDolniC7H16[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C7H16 > Constants.MezHorniC7H16[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_ba"),Constants.MezDolniC7H16[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC7H16[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C8H18 < Constants.MezDolniC8H18[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C8H18 > Constants.MezHorniC8H18[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bb"),Constants.MezDolniC8H18[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC8H18[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C9H20 < Constants.MezDolniC9H20[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C9H20 > Constants.MezHorniC9H20[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bc"),Constants.MezDolniC9H20[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC9H20[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.C10H22 < Constants.MezDolniC10H22[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy] 
					|| SystemData.C10H22 > Constants.MezHorniC10H22[(byte)SystemData.PrepocetPodleNormy]);
				if (autChyba)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bd"),Constants.MezDolniC10H22[(byte)(Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy],Constants.MezHorniC10H22[(byte)SystemData.PrepocetPodleNormy]),SystemData);
				}
				autChyba = ((Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
					|| (Enums.PREPOCETPODLENORMY)SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
					&& (SystemData.GasCompositionSum() < 99.99F || SystemData.GasCompositionSum() > 100.01F);
				if (autChyba)
				{
					this.ListChyb.Add(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_be"),SystemData);
				}
				if (SystemData.VztaznaTeplota < -20 || SystemData.VztaznaTeplota > 60)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bf"),-20*Constants.DigitJednotek[SystemData.TypTeplotaDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTeplotaDefaultJednotka],60*Constants.DigitJednotek[SystemData.TypTeplotaDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTeplotaDefaultJednotka]),SystemData);
				}
				if (SystemData.VztaznyTlak < 80 || SystemData.VztaznyTlak > 1000)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bh"),80*Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka],1000*Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka]),SystemData);
				}
				if (SystemData.BarometrickyTlak < 60 || SystemData.BarometrickyTlak > 120)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bg"),60*Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka],120*Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka]),SystemData);
				}
				if (SystemData.Vyska < 0 || SystemData.Vyska > 5000)
				{
					this.ListChyb.Add(String.Format(ResourceString.GetString("va_asMWLN4IMU8NMY5UPFCGZ63KP3SL9ASG7A_bi"),0*Constants.DigitJednotek[SystemData.TypVyskaDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypVyskaDefaultJednotka],5000*Constants.DigitJednotek[SystemData.TypVyskaDefaultJednotka]+Constants.OffsetJednotek[SystemData.TypVyskaDefaultJednotka]),SystemData);
				}
			}
		}
    }
}
