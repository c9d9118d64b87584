/*
 * Finds a site coefficient for a circular or rectangular primary device by a halving search.
 * Sensor point velocity, level, sediment, profiled flow and size parameters give an
 * average-velocity term vAvg. Each round, SetCircMaxManning or SetRectMaxManning turns the current
 * candidate into two factors, and the candidate rises when the resulting ratio exceeds 1 and falls
 * otherwise. For circular devices, Calc_Sediment_Corrections fills a three-slot array that AH16
 * reads and writes, and GetCalibCorrFac scales the flow. Rejected input returns 0.011, and a
 * device type outside both cases returns the start value 0.05.
 */
using System;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.Infrastructure.Sensor.FloTote3
{
    public static class SiteCoefficient
    {
        private const float Epsilon = 1e-08f;

        public static float CalcSiteCoefficient(float pUserAverageVel,
                                                float pSensorPointVel,
                                                float pSensorLevel,
                                                float pProfiledFlow,
                                                float pSediment,
                                                PrimaryDeviceType pPrimaryDeviceType,
                                                float pPdSizeParm1,
                                                float pPdSizeParm2)
        {
            float fac1;
            float coefValue = 0.05f;
            const float defaultValue = 0.011f;
            // Starting at 0.05 with step 0.025 and halving each round, the moves total less than
            // 0.05, so the result stays strictly between 0 and 0.1.
            const float defaultStep = 0.05f/2;
            float vMax;

            if (pSensorLevel < 0.01) return defaultValue;

            double profiledFlow = pProfiledFlow;

            // A zero profiled flow returns the default because profiledFlow later divides vAvg.
            if (Math.Abs(pProfiledFlow - 0) < Epsilon) return defaultValue;

            float sediment = pSediment;

            float step = defaultStep;
            float vAvg;


            switch (pPrimaryDeviceType)
            {
                case PrimaryDeviceType.CircFlume_7_12:
                {
                    float diameter = pPdSizeParm1;
                    if ((diameter < 1) || (sediment > diameter) || (pSensorLevel < 0.01) || (profiledFlow < 0.0001)) return defaultValue;

                    float[] sedCorr;
                    Calc_Sediment_Corrections(sediment, diameter, out sedCorr);

                    fac1 = (float)(-0.0000166135 * Math.Pow(diameter, 2.1666666667));
                    float fac3 = (float)(2.48791 + 0.007333333 * (diameter - sediment));
                    // Level over radius: 0 at zero level and 2 at a level equal to the diameter.
                    float actualLevel = (float)(2.0 * pSensorLevel / diameter);
                    float calibCorrFac = GetCalibCorrFac(actualLevel);

                    vAvg = (float)(((pSensorPointVel * fac1 * AH16(actualLevel, ref sedCorr)) / (profiledFlow * calibCorrFac)));


                    fac1 = vAvg;
                    fac3 = (float)(fac3 + Math.Log(calibCorrFac));

                    for (int i = 0; i <= 17; ++i)
                    {
                        float range = coefValue;

                        float vMaxc;
                        float vMaxw;
                        SetCircMaxManning(out vMaxw, out vMaxc, range, diameter);
                        // For diameter 12 and candidate 0.05, SetCircMaxManning gives vMaxw of
                        // about 0.730 and vMaxc of about 0.0219.
                        vMax = (float)((vMaxw * vAvg) / (vMaxc * (fac3 + Math.Log(vMaxc))));

                        if (vMax == 1) break;
                        if (vMax > 1)
                            coefValue += step;
                        else
                            coefValue -= step;

                        step /= 2;
                    }

                    break;
                }
                case PrimaryDeviceType.RectFlume_2To24:
                {
                    step = defaultStep;

                    float throat = pPdSizeParm2;
                    float approach = pPdSizeParm1;

                    if ((throat < 1) || (approach < 1) || (sediment > throat) || (pSensorLevel < 0.01))
                        return defaultValue;

                    fac1 = (float)(-0.000088936819 * Math.Pow(approach, 1.1666666667));

                    float fac3 = 2.518009f;
                    float baseVelocity = (float)(approach / 2.0);
                    
                    float effectiveLevel = (pSensorLevel - sediment);

                    vAvg = (float) ((pSensorPointVel*fac1*effectiveLevel*
                                     Math.Pow(effectiveLevel/(baseVelocity + effectiveLevel), 0.1666666667))/
                                    profiledFlow);

                    for (int i = 0; i <= 17; ++i)
                    {
                        float range = coefValue;
                        // pSensorLevel receives the second output of SetRectMaxManning, so the
                        // input level is overwritten from the first round on.
                        SetRectMaxManning(out vMax, out pSensorLevel, range);
                        vMax = (float)((vMax * vAvg) / (pSensorLevel * (fac3 + Math.Log(pSensorLevel))));

                        if (vMax == 1) break;
                        if (vMax > 1)
                            coefValue += step;
                        else
                            coefValue -= step;

                        step /= 2;
                    }

                    break;
                }
            }

            return coefValue;
        }

        /// <summary>
        /// Shifts rl from 0..2 to -1..1 and returns 0 at the bottom; above 0.9999, pi/2 takes the
        /// place of the arcsine term. scosb is also stored in sed_corr[2], so the array needs three
        /// slots. With no sediment both corrections are pi/2, so a full level gives scosb = pi,
        /// tacos = 1 and a result of pi.
        /// </summary>
        private static float AH16(float rl, ref float[] sed_corr)
        {
            float tacos;
            float scosb;

            rl -= 1;
            if (rl < -0.9999 || (sed_corr.Length < 2))
                return 0;

            if (rl > 0.9999)
            {
                scosb = (float)(1.570796327 + sed_corr[0]);
                tacos = (float)(scosb / (1.570796327 + sed_corr[1]));
            }
            else
            {
                tacos = (float)Math.Sqrt(1 - Math.Pow(rl, 2));

                float patan2 = (float)Math.Atan2(rl, tacos);

                scosb = patan2 + rl * tacos + sed_corr[0];
                float stan = patan2 + sed_corr[1];
                tacos = scosb / stan;
            }

            sed_corr[2] = scosb;

            return (float)(scosb * Math.Pow(tacos, 0.16666667));
        }

        /// <summary>
        /// Clamps rl to at most 2 and evaluates a degree-7 polynomial in Horner form; at rl = 0 it
        /// gives 1.0024.
        /// </summary>
        private static float GetCalibCorrFac(float rl)
        {
            if (rl > 2) rl = 2;

            return (float)((((((((0.606412) * rl - 4.557155) * rl 
                + 13.836006) * rl - 21.794631) * rl + 19.067987) 
                * rl - 9.362575) * rl + 2.45165) * rl + 1.0024);
 
        }

        /// <summary>
        /// With zero sediment, rl = -1, tacos = 0 and atan2 = -pi/2, so both corrections come out
        /// as pi/2; the third slot stays 0 until AH16 fills it.
        /// </summary>
        private static void Calc_Sediment_Corrections(float sediment, float height, out float[] corrections)
        {
            corrections = new float[3];
            for (byte i = 0; i < corrections.Length; i++)
            {
                corrections[i] = 0;
            }

            if (corrections.Length < 1) return;

            float rl = (float)(2.0 * sediment / height - 1.0);
            float tacos = (float)Math.Sqrt(1 - Math.Pow(rl, 2));
            float patan2 = (float)Math.Atan2(rl, tacos);
            corrections[0] = (float)(-1.0 * (patan2 + rl * tacos));
            corrections[1] = tacos - patan2;
        }

        /// <summary>
        /// The base from height/2 is about 0.0219 for height 12. Above 0.1 the outputs are (0.25,
        /// base); when the base is at least vel they are (1, vel); otherwise vel 0.05 gives 1 +
        /// 0.75 * 0.0281 / (-0.0781), about 0.730, paired with the base.
        /// </summary>
        private static void SetCircMaxManning(out float fac1, out float lev, float vel, float height)
        {
            fac1 = (float)(0.02388 * Math.Exp(-0.014578 * (height / 2f)));

            if (vel > 0.1)
            {
                lev = fac1;
                fac1 = 0.25f;
            }
            else if (fac1 >= vel)
            {
                fac1 = 1;
                lev = vel;
            }
            else
            {
                lev = fac1;
                fac1 = (float)(1 + 0.75 * (vel - fac1) / (fac1 - 0.1));
            }
        }

        /// <summary>
        /// The branches meet at vel = 0.0295, where 1.3138298 - 10.638298 * 0.0295 = 1; above it
        /// the first output falls linearly and the second is held at 0.0295.
        /// </summary>
        private static void SetRectMaxManning(out float fac1, out float lev, float vel)
        {
            if (vel > 0.0295)
            {
                fac1 = (float) (1.3138298 - 10.638298*vel);
                lev = 0.0295f;
            }
            else
            {
                fac1 = 1;
                lev = vel;
            }
        }
    }
}
