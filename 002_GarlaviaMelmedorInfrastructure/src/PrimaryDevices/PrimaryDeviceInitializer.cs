/*
 * Builds a fresh PrimaryDeviceParameters for a given device type. It starts from the all-zero
 * values the parameters constructor sets and overwrites only the fields each type uses. The static
 * Initialize method keeps no state, so each call returns a new object the caller may change
 * freely. None, and any type without a case, come back with every field at zero.
 */
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public class PrimaryDeviceInitializer
    {
        /// <summary>
        /// Example: ParshallFlume2 returns Arg1 12, Arg2 12 and Arg3 36, leaving Arg4, Arg5 and
        /// MaxLevel at 0; TriangularA returns Arg1 3 with the rest at 0.
        /// </summary>
        public static PrimaryDeviceParameters Initialize(PrimaryDeviceType primaryDeviceType)
        {
            var param = new PrimaryDeviceParameters();

            // There is no default branch, so a PrimaryDeviceType value not listed below leaves the
            // switch untouched and yields all zeros rather than an exception.
            switch (primaryDeviceType)
            {
                case PrimaryDeviceType.ContractedRect: 
                    param.Arg1 = 12.0f; 
                    break;

                // Both general-equation types, here and GeneralEquationTypeCL further down, set
                // only MaxLevel to 60 and leave every Arg at 0.
                case PrimaryDeviceType.GeneralEquationTypeCL2: 
                    param.MaxLevel = 60.0f; 
                    break;

                case PrimaryDeviceType.ParshallFlume1: 
                    param.Arg1 = 12.0f; 
                    param.Arg2 = 12.0f; 
                    break;

                case PrimaryDeviceType.ParshallFlume2: 
                    param.Arg1 = 12.0f; 
                    param.Arg2 = 12.0f; 
                    param.Arg3 = 36.0f; 
                    break;

                case PrimaryDeviceType.ParshallFlume3: 
                    param.Arg1 = 12.0f; 
                    param.Arg2 = 12.0f; 
                    break;

                case PrimaryDeviceType.TrapezoidalCanal:    
                    param.Arg1 = 18.0f; 
                    param.Arg2 = 36.0f; 
                    param.Arg3 = 36.0f; 
                    break;

                case PrimaryDeviceType.Triangular90: 
                    param.Arg1 = 1.0f; 
                    param.Arg2 = 18.0f;  
                    break;

                case PrimaryDeviceType.TriangularA:         
                    param.Arg1 = 3.0f; 
                    break;

                case PrimaryDeviceType.TriangularB:  
                    param.Arg1 = 1.0f; 
                    break;

                case PrimaryDeviceType.TriangularC : 
                    param.Arg1 = 1.0f; 
                    break;

                // Each WSC case sets only Arg1 to 12, except WSC_S_Flume (50), WSC_Cutthroat (90)
                // and WSC_H_Flume_Fillets, which sets both Arg1 and Arg2 to 1.
                case PrimaryDeviceType.WSC_H_Flume: 
                    param.Arg1 = 12.0f;   
                    break;

                case PrimaryDeviceType.WSC_K_Factor: 
                    param.Arg1 = 12.0f;   
                    break;

                case PrimaryDeviceType.WSC_L_Factor: 
                    param.Arg1 = 12.0f;   
                    break;

                case PrimaryDeviceType.WSC_Ramped_Flume: 
                    param.Arg1 = 12.0f;   
                    break;

                case PrimaryDeviceType.WSC_S_Flume: 
                    param.Arg1 = 50.0f;   
                    break;

                case PrimaryDeviceType.WSC_W_Flume: 
                    param.Arg1 = 12.0f;   
                    break;

                case PrimaryDeviceType.GeneralEquationTypeCL: 
                    param.MaxLevel = 60.0f; 
                    break;

                // All four weir cases share Arg4 0.003 and Arg5 0.015. GeneralWeirEquation adds
                // only Arg1, WeirSutron1 and WeirTrapezoidal add Arg1 and Arg2, and WeirSutron2
                // alone also sets Arg3 to 36.
                case PrimaryDeviceType.GeneralWeirEquation:
                    param.Arg1 = 12.0f;    
                    param.Arg4 = 0.003f; 
                    param.Arg5 = 0.015f; 
                    break;

                case PrimaryDeviceType.WeirSutron1: 
                    param.Arg1 = 12.0f;    
                    param.Arg2 = 12.0f;    
                    param.Arg4 = 0.003f; 
                    param.Arg5 = 0.015f; 
                    break;

                case PrimaryDeviceType.WeirSutron2: 
                    param.Arg1 = 12.0f;    
                    param.Arg2 = 12.0f;    
                    param.Arg3 = 36.0f; 
                    param.Arg4 = 0.003f; 
                    param.Arg5 = 0.015f; 
                    break;

                case PrimaryDeviceType.WeirTrapezoidal:
                    param.Arg1 = 12.0f;    
                    param.Arg2 = 12.0f;    
                    param.Arg4 = 0.003f; 
                    param.Arg5 = 0.015f; 
                    break;

                case PrimaryDeviceType.UserDefined: 
                    param.Arg1 = 6.0f;     
                    param.Arg2 = 1.0f;     
                    break;                       

                // Apart from the weir cases, this is the only case that sets Arg4, giving it the
                // value 1.
                case PrimaryDeviceType.UserLook_Up: 
                    param.Arg1 = 90.0f;    
                    param.Arg2 = 12.0f;    
                    param.Arg3 = 120.0f;      
                    param.Arg4 = 1.0f;
                    break;

                case PrimaryDeviceType.BS3680_DischargeCoefficientCm: 
                    param.Arg1 = 120.0f;    
                    break;

                case PrimaryDeviceType.BS3680_DischargeCoefficientCu: 
                    param.Arg1 = 120.0f;    
                    break;

                case PrimaryDeviceType.P_and_A_StyleS: 
                    param.Arg1 = 6.0f;    
                    break;

                case PrimaryDeviceType.UserHorizontalEllipse: 
                    param.Arg1 = 120.0f;    
                    break;

                case PrimaryDeviceType.WSC_Cutthroat: 
                    param.Arg1 = 90.0f;    
                    break;

                case PrimaryDeviceType.WSC_H_Flume_Fillets:   
                    param.Arg1 = 1.0f;      
                    param.Arg2 = 1.0f;      
                    break;

                // Listed but assigns nothing, so None gets the same all-zero result as an unlisted
                // type.
                case PrimaryDeviceType.None: 
                    break;
            }

            // The switch only assigns fields on the object created above, so no case can return
            // null.
            return param;            
        }
    }
}
