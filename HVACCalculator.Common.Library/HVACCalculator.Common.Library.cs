namespace HVACCalculator.Common.Library
{

    #region Heatex Rotor

    // 네이밍은 어떻게 했는지 아직 모르겠으나, 일단 Original 함수 네이밍 그대로 사용. C + 대문자 + 나머지를 소문자 하고 뒤에 Input 또는 Output 붙여서 사용

    public struct CHeatexRotorOutput
    {
        public double ErrorCode;                                 //!< (O) HRW at Windows 에러코드값. Return 값
        public double WarmAirMassFlowIn;                         //!< (O) 입력 난기류량          in kg/s
        public double WarmAirPressureIn;                         //!< (O) 입력 난기압            in Pa
        public double WarmAirTemperatureIn;                      //!< (O) 입력 난기온도          in deg C
        public double WarmAirMoistureIn;                         //!< (O) 입력 난기수분          in g/kg
        public double ColdAirMassFlowIn;                         //!< (O) 입력 한기류량          in kg/s
        public double ColdAirPressureIn;                         //!< (O) 입력 한기압            in Pa
        public double ColdAirTemperatureIn;                      //!< (O) 입력 한기온도          in deg C
        public double ColdAirMoistureIn;                         //!< (O) 입력 한기수분          in g/kg
        public double MaterialCode;                              //!< (O) 열교환기 재질코드
        public double OuterDiameter;                             //!< (O) 외경                   in mm
        public double RotationalSpeed;                           //!< (O) 회전수                 in ?
        public double WellHeight;                                //!< (O) 우물높이               in mm
        public double RotorDepth;                                //!< (O) 깊이                   in mm
        public double DifferentialPressure;                      //!< (O) 차압?                  in Pa
        public double Value15;
        public double InletAirPressure;
        public double ShadowFactor;                              //!< (O) 차폐율
        public double WheelType;                                 //!< (O) 휠 Type
        public double CasingType;                                //!< (O) Casing Type
        public double Value20;
        public double WarmAirMassFlowOut;                        //!< (O) 출력 난기류량          in kg/s
        public double WarmAirPressureOut;                        //!< (O) 출력 난기압            in Pa
        public double WarmAirTemperatureOut;                     //!< (O) 출력 난기온도          in deg C
        public double WarmAirMoistureOut;                        //!< (O) 출력 난기수분          in g/kg
        public double ColdAirMassFlowOut;                        //!< (O) 출력 한기류량          in kg/s
        public double ColdAirPressureOut;                        //!< (O) 출력 한기압            in Pa
        public double ColdAirTemperatureOut;                     //!< (O) 출력 한기온도          in deg C
        public double ColdAirMoistureOut;                        //!< (O) 출력 한기수분          in g/kg
        public double TotalPower;                                //!< (O) 전력                   in W
        public double FreeWater;
        public double TemperatureEfficiencyWarm;                 //!< (O) 난기온도효율
        public double TemperatureEfficiencyCold;                 //!< (O) 한기온도효율
        public double CondensationTemperature;                   //!< (O) 결로온도               in deg C (dew-point)
        public double ExchangerWeight;                           //!< (O) 열교환기무게
        public double WarmAirVelocityChannel;                    //!< (O) 난기채널속도
        public double ColdAirVelocityChannel;                    //!< (O) 한기채널속도
        public double WarmAirVelocityFace;                       //!< (O) 난기면속도
        public double ColdAirVelocityFace;                       //!< (O) 한기면속도
        public double HumidityEfficiencyWarm;                    //!< (O) 난기습도효율
        public double HumidityEfficiencyCold;                    //!< (O) 한기습도효율
        public double WarmMoistureOut;                           //!< (O) 출력 난기수분          in g/kg
        public double WarmPressureOutCorrectedTo1_2kg_m3;        //!< (O) 출력 난기압(1.2kg/m3에서 보정)       in Pa
        public double ColdPressureOutCorrectedTo1_2kg_m3;        //!< (O) 출력 한기압(1.2kg/m3에서 보정)       in Pa
        public double SensiblePower;                             //!< (O) 현열전력
        public double LatentPower;                               //!< (O) 잠열전력
        public double OACF;                                      //!< (O) OACF
        public double EATR;                                      //!< (O) EATR
        public double Value48;
        public double Value49;
        public double EnergyEfficiencyClassification;            //!< (O) 태양열 설비 에너지 효율 강화 검증 제5조에 따른 EC 등급 (기존 HRClass)
        public double EnergyEfficiency;                          //!< (O) 태양열 설비 에너지 효율 강화 검증 제5조에 따른 현열효율 (기존 ERP)
        public double ErPEfficiency;                             //!< (O) 잠열효율
        public double WarmEnthalpyEfficiency;                    //!< (O) 난기엔탈피효율
        public double ColdEnthalpyEfficiency;                    //!< (O) 한기엔탈피효율
        public double Value55;
        public double Value56;
        public double Value57;
        public double Value58;
        public double Value59;
        public double Value60;
    };

    public struct CHeatexRotorInput
    {
        public double WarmAirMassFlowIn;                         //!< (I) in kg/s
        public double WarmAirTemperatureIn;                      //!< (I) in deg C
        public double WarmAirMoistureIn;                         //!< (I) in kg/kg
        public double ColdAirMassFlowIn;                         //!< (I) in kg/s
        public double ColdAirTemperatureIn;                      //!< (I) in deg C
        public double ColdAirMoistureIn;                         //!< (I) in kg/kg
        public double OuterDiameter;                             //!< (I) in mm
        public double RotorDepth;                                //!< (I) in mm
        public double InletAirPressure;                          //!< (I) in Pa
        public double WheelType;                                 //!< (I) CHeatexRotorWheelType
    };

    public struct CHeatexRotorPriceInput
    {
        public double Unknown;                                   //!< (I) ???
        public double MaterialCode;                              //!< (I) 열교환기 재질코드
        public double OuterDiameter;                             //!< (I) 외경
        public double WellHeight;                                //!< (I) 우물높이
        public double RotorDepth;                                //!< (I) 깊이
        public double RotorPosition;                             //!< (I) 열교환기 위치
        public double CasingCode;                                //!< (I) Casing코드
        public double CasingHeight;                              //!< (I) Casing높이
        public double CasingWidth;                               //!< (I) Casing폭
        public double HubType;                                   //!< (I) Hub형태
        public double DriveCode;                                 //!< (I) 구동부코드
        public double DrivePosition;                             //!< (I) 구동부위치
        public double PurgeSector;                               //!< (I) Purge Sector
        public double BeltCode;                                  //!< (I) 벨트코드
        public double Options;                                   //!< (I) 추가부속장치
        public double Discount;                                  //!< (I) 할인율
        public double RotationDetector;                          //!< (I) 회전감지
        public double WheelOrientation;                          //!< (I) 휠(열교환기) 방향
        public double WheelType;                                 //!< (I) 휠(열교환기) 타입
        public double SealsType;                                 //!< (I) Seals 타입
        public double Value20;
        public double Value21;
        public double Value22;
        public double Value23;
        public double Value24;
        public double Value25;
        public double Value26;
        public double Value27;
        public double Value28;
        public double Value29;
        public double Value30;
    };

    public struct CHeatexRotorPriceOutput
    {
        public double ErrorCode;                                 //!< (O) HRW at Windows 에러코드값. Return 값
        public double MaterialCode;                              //!< (O) 열교환기 재질코드
        public double OuterDiameter;                             //!< (O) 외경
        public double WellHeight;                                //!< (O) 우물높이
        public double RotorDepth;                                //!< (O) 깊이
        public double RotorPosition;                             //!< (O) 열교환기 위치
        public double CasingCode;                                //!< (O) Casing코드
        public double CasingHeight;                              //!< (O) Casing높이
        public double CasingWidth;                               //!< (O) Casing폭
        public double HubType;                                   //!< (O) Hub형태
        public double DriveCode;                                 //!< (O) 구동부코드
        public double DrivePosition;                             //!< (O) 구동부위치
        public double PurgeSector;                               //!< (O) Purge Sector
        public double BeltCode;                                  //!< (O) 벨트코드
        public double Options;                                   //!< (O) 추가부속장치
        public double Discount;                                  //!< (O) 할인율
        public double RotationDetector;                          //!< (O) 회전감지
        public double WheelOrientation;                          //!< (O) 휠(열교환기) 방향
        public double WheelType;                                 //!< (O) 휠(열교환기) 타입
        public double SealsType;                                 //!< (O) Seals 타입
        public double Value20;
        public double GrossExchangerPrice;                       //!< (O) 열교환기 공표가격 (또는 시가)
        public double NetExchangerPrice;                         //!< (O) 열교환기 순수가격 (공급가액)
        public double GrossOptionPrice;                          //!< (O) 부속장치 공표가격 (또는 시가)
        public double NetOptionPrice;                            //!< (O) 부속장치 순수가격 (공급가액)
        public double ExchangerWeight;                           //!< (O) 열교환기무게
        public double CaseHeight;                                //!< (O) Casing높이   (중복)
        public double CaseWidth;                                 //!< (O) Casing폭      (중복)
        public double CaseDepth;                                 //!< (O) Casing깊이
        public double Value29;
        public double Value30;
        public double Value31;
        public double Value32;
        public double Value33;
        public double Value34;
        public double Value35;
        public double Value36;
        public double Value37;
        public double Value38;
        public double Value39;
        public double Value40;
        public double Value41;
        public double Value42;
        public double Value43;
        public double Value44;
        public double Value45;
        public double Value46;
        public double Value47;
        public double Value48;
        public double Value49;
        public double Value50;
    };

    public enum CHeatexRotorWellHeight
    {
        All = 0,
        HRWH1_4 = 1,
        HRWH1_5 = 2,
        HRWH1_6 = 3,
        HRWH1_7 = 4,
        HRWH1_8 = 5,
        HRWH2_0 = 6,
        HRWH2_2 = 7,
        HRWH2_5 = 8,
    }

    public enum CHeatexRotorWheelType
    {
        W = 0,
        V = 1,
        N = 2,
        O = 3,
        H = 4,
        EN = 5,
        EV = 6,
    }
    #endregion

    #region Heatex Plate

    public struct CHeatexPlateInput
    {
        public double WarmAirMassFlowIn;                         //!< (I) in kg/s
        public double WarmAirTemperatureIn;                      //!< (I) in deg C
        public double WarmAirMoistureIn;                         //!< (I) in kg/kg
        public double ColdAirMassFlowIn;                         //!< (I) in kg/s
        public double ColdAirTemperatureIn;                      //!< (I) in deg C
        public double ColdAirMoistureIn;                         //!< (I) in kg/kg
        public double InletAirPressure;                          //!< (I) in Pa
        public double ExchangerSize;                             //!< (I) side of the plate pack in mm
    };

    public struct CHeatexPlateOutput
    {
        public double ErrorCode;                                 //!< (O) 0 when calculated
        public double WarmAirTemperatureOut;                     //!< (O) in deg C
        public double WarmAirMoistureOut;                        //!< (O) in kg/kg
        public double ColdAirTemperatureOut;                     //!< (O) in deg C
        public double ColdAirMoistureOut;                        //!< (O) in kg/kg
        public double TemperatureEfficiencyWarm;                 //!< (O) warm side's temperature change over the inlet difference, in %
        public double TemperatureEfficiencyCold;                 //!< (O) cold side's temperature change over the inlet difference, in %
        public double WarmAirPressureDrop;                       //!< (O) in Pa
        public double ColdAirPressureDrop;                       //!< (O) in Pa
    };

    public struct CHeatexPlatePriceInput
    {
        public double ExchangerSize;                             //!< (I) side of the plate pack in mm
        public double Discount;                                  //!< (I) in %
    };

    public struct CHeatexPlatePriceOutput
    {
        public double ErrorCode;                                 //!< (O) 0 when priced
        public double GrossExchangerPrice;                       //!< (O)
        public double NetExchangerPrice;                         //!< (O)
        public double ExchangerWeight;                           //!< (O) in kg
    };
    #endregion

    #region Klingenburg Counterflow

    public struct CKlingenburgCounterflowInput
    {
        public double AirPressure;                              //!< (I) Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Fresh Air (m3/h)
        public double TemperatureFreshAirInlet;                 //!< (I) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumidityFreshAirInlet;            //!< (I) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeReturnAir;                  //!< (I) Standard Volume Return Air (m3/h)
        public double TemperatureReturnAirInlet;                //!< (I) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityReturnAirInlet;           //!< (I) Relative Humidity of Return Air Inlet (%)
        public double Model;                                    //!< (I) Model (Air Flow : M3-HRW-xxx)
        public double PackageWidth;                             //!< (I) Package Width (Length : mm)
    };

    public struct CKlingenburgCounterflowOutput
    {
        public double ErrorMessage;                             //!< (O) Error Message
        public double AirPressure;                              //!< (O) Pressure (Pa)
        public double StandardVolumeSupplyAir;                  //!< (O) Standard Volume Fresh Air in Pa
        public double TemperatureSupplyAirInlet;                //!< (O) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumiditySupplyAirInlet;           //!< (O) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeExhaustAir;                 //!< (O) Standard Volume Return Air in Pa
        public double TemperatureExhaustAirInlet;               //!< (O) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityExhaustAirInlet;          //!< (O) Relative Humidity of Return Air Inlet (%)
        public double Model;                                    //!< (O) Model (Air Flow : M3-HRW-xxx)
        public double PackageWidth;                             //!< (O) Package Width (Length : mm)
        public double OperatingVolumeSupplyAir;                 //!< (O) 실제체적_급기
        public double AbsoluteHumiditySupplyAir;                //!< (O) 절대습도_급기
        public double OperatingVolumeSupplyAirOutlet;           //!< (O) 실제체적_출구급기
        public double TemperatureSupplyAirOutlet;               //!< (O) 온도_출구급기
        public double RelativeHumiditySupplyAirOutlet;          //!< (O) 상대습도_출구급기
        public double AbsoluteHumiditySupplyAirOutlet;          //!< (O) 절대습도_출구급기
        public double DryEfficiencySupplyAir;                   //!< (O) 건효율_급기
        public double WetEfficiencySupplyAir;                   //!< (O) 습효율_급기
        public double HeatExchangerDrySupplyAir;                //!< (O) 건열_열교환_급기
        public double HeatExchangerHumidSupplyAir;              //!< (O) 습열_열교환_급기
        public double CondensateSupplyAirSide;                  //!< (O) 콘덴서_급기측
        public double FaceAirVelocitySupplyAir;                 //!< (O) 전면풍속_급기
        public double PressureDropSupplyAir;                    //!< (O) 압력강하_급기
        public double OperatingVolumeExhaustAir;                //!< (O) 실제체적_배기
        public double AbsoluteHumidityExhaustAir;               //!< (O) 절대습도_배기
        public double OperatingVolumeExhaustAirOutlet;          //!< (O) 실제체적_출구배기
        public double TemperatureExhaustAirOutlet;              //!< (O) 온도_출구배기
        public double RelativeHumidityExhaustAirOutlet;         //!< (O) 상대습도_출구배기
        public double AbsoluteHumidityExhaustAirOutlet;         //!< (O) 절대습도_출구배기
        public double DryEfficiencyExhaustAir;                  //!< (O) 건효율_배기
        public double WetEfficiencyExhaustAir;                  //!< (O) 습효율_배기
        public double HeatExchangerDryExhaustAir;               //!< (O) 건열_열교환_배기
        public double HeatExchangerHumidExhaustAir;             //!< (O) 습열_열교환_배기
        public double CondensateExhaustAirSide;                 //!< (O) 콘덴서_급기측
        public double FaceAirVelocityExhaustAir;                //!< (O) 전면풍속_배기
        public double PressureDropExhaustAir;                   //!< (O) 압력강하_배기
        public double Weight;                                   //!< (O) 무게 kg
    };

    public struct CKlingenburgCounterflowPriceInput
    {
        public double FormOfDesign;                             //!< (I) Form of Design
        public double Model;                                    //!< (I) Model
        public double PackageWidthWithoutByPass;                //!< (I) Package Width (Length : mm)
        public double PlateType;                                //!< (I) 플레이트구분코드
        public double BypassWidth;                              //!< (I) Bypass Width
        public double Option1;                                  //!< (I) Booster Fan
        public double Option2;                                  //!< (I) 자동차단댐퍼
        public double Option3;                                  //!< (I) Filter
    };

    public struct CKlingenburgCounterflowPriceOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double Model;                                    //!< (O) Model
        public double EdgeDimension;                            //!< (O) 전장
        public double PackageWidthWithoutByPass;                //!< (O) Package Width (Length : mm)
        public double PlateType;                                //!< (O) 플레이트구분코드
        public double BypassWidth;                              //!< (O) Bypass Width
        public double Option1;                                  //!< (O) Booster Fan
        public double Option2;                                  //!< (O) 자동차단댐퍼
        public double Option3;                                  //!< (O) Filter
        public double Weight;                                   //!< (O) 무게
        public double Price;                                    //!< (O) 단가
    };

    public enum CKlingenburgHousingSizeType
    {
        Minimum = 0,
        Maximum = 1,
    }
    #endregion

    #region Klingenburg Plate


    public struct CKlingenburgPlateInput
    {
        public double AirPressure;                              //!< (I) Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Fresh Air (m3/h)
        public double TemperatureFreshAirInlet;                 //!< (I) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumidityFreshAirInlet;            //!< (I) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeReturnAir;                  //!< (I) Standard Volume Return Air (m3/h)
        public double TemperatureReturnAirInlet;                //!< (I) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityReturnAirInlet;           //!< (I) Relative Humidity of Return Air Inlet (%)
        public double EdgeDimension;                            //!< (I) Edge Dimension (H1250mm x W2500mm : g = 125, Max / H2500mm x W5000mm : g = 250, Min)
        public double PackageWidth;                             //!< (I) Package Width (Length : mm)
        public double PlateType;                                //!< (I) Plate Type (Standard : 0)
        public double NumberOfInSeriesArrangement;              //!< (I) 직렬배열 횟수
        public double AirVelocityBypass;                        //!< (I) Bypass 풍속
    };

    public struct CKlingenburgPlateOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double AirPressure;                              //!< (O) Pressure (Pa)
        public double StandardVolumeSupplyAir;                  //!< (O) Standard Volume Fresh Air (m3/h)
        public double TemperatureSupplyAirInlet;                //!< (O) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumiditySupplyAirInlet;           //!< (O) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeExhaustAir;                 //!< (O) Standard Volume Return Air (m3/h)
        public double TemperatureExhaustAirInlet;               //!< (O) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityExhaustAirInlet;          //!< (O) Relative Humidity of Return Air Inlet (%)
        public double EdgeDimension;                            //!< (O) Edge Dimension (H1250mm x W2500mm : g = 125, Max / H2500mm x W5000mm : g = 250, Min)
        public double PackageWidth;                             //!< (O) Package Width (Length : mm)
        public double PlateType;                                //!< (O) Plate Type (Standard : 0)
        public double NumberOfInSeriesArrangement;              //!< (O) 직렬배열 횟수
        public double AirVelocityBypass;                        //!< (O) Bypass 풍속
        public double OperatingVolumeSupplyAir;                 //!< (O) 실제체적_급기 (급기측)
        public double AbsoluteHumiditySupplyAir;                //!< (O) 절대습도_급기 (급기측)
        public double OperatingVolumeSupplyAirOutlet;           //!< (O) 실제체적_출구급기 (급기측)
        public double TemperatureSupplyAirOutlet;               //!< (O) 온도_출구급기 (급기측)
        public double RelativeHumiditySupplyAirOutlet;          //!< (O) 상대습도_출구급기 (급기측)
        public double AbsoluteHumiditySupplyAirOutlet;          //!< (O) 절대습도_출구급기 (급기측)
        public double DryEfficiencySupplyAir;                   //!< (O) 건효율_급기_DIN
        public double WetEfficiencySupplyAir;                   //!< (O) 습효율_급기_DIN
        public double HeatExchangerDrySupplyAir;                //!< (O) 건열_열교환_급기 (급기측)
        public double HeatExchangerWetSupplyAir;                //!< (O) 습열_열교환_급기 (급기측)
        public double CondensateSupplyAirSide;                  //!< (O) 콘덴서_급기측
        public double FaceAirVelocitySupplyAir;                 //!< (O) 전면풍속_급기 (급기측)
        public double AverageThroughflowVelocitySupplyAir;      //!< (O) 평균통과풍속_급기
        public double PressureDropSupplyAir;                    //!< (O) 압력강하_급기_DIN
        public double OperatingVolumeExhaustAir;                //!< (O) 실제체적_배기 (배기측)
        public double AbsoluteHumidityExhaustAir;               //!< (O) 절대습도_배기 (배기측)
        public double OperatingVolumeExhaustAirOutlet;          //!< (O) 실제체적_출구배기 (배기측)
        public double TemperatureExhaustAirOutlet;              //!< (O) 온도_출구배기 (배기측)
        public double RelativeHumidityExhaustAirOutlet;         //!< (O) 상대습도_출구배기 (배기측)
        public double AbsoluteHumidityExhaustAirOutlet;         //!< (O) 절대습도_출구배기 (배기측)
        public double DryEfficiencyExhaustAir;                  //!< (O) 건효율_배기_DIN
        public double WetEfficiencyExhaustAir;                  //!< (O) 습효율_배기_DIN
        public double HeatExchangerDryExhaustAir;               //!< (O) 건열_열교환_배기 (배기측)
        public double HeatExchangerWetExhaustAir;               //!< (O) 습열_열교환_배기 (배기측)
        public double CondensateExhaustAirSide;                 //!< (O) 콘덴서_급기측 (배기측)
        public double FaceAirVelocityExhaustAir;                //!< (O) 전면풍속_배기 (배기측)
        public double AverageThroughflowVelocityExhaustAir;     //!< (O) 평균통과풍속_배기
        public double PressureDropExhaustAir;                   //!< (O) 압력강하_배기_DIN
        public double PlateDistance;                            //!< (O) 프레임판간격
        public double InstallationHeight;                       //!< (O) 설치높이
        public double InstallationWidth;                        //!< (O) 설치폭
        public double Weight;                                   //!< (O) 무게 kg
        public double BypassWidth;                              //!< (O) Bypass 폭
        public double BypassWeight;                             //!< (O) Bypass 무게 kg
    };

    public struct CKlingenburgPlatePriceInput
    {
        public double FormOfDesign;                             //!< (I) Form of Design
        public double EdgeDimension;                            //!< (I) Edge Dimension (1~9) (24 x 24, 12 x 24, 16 x 24, 16 x 32, 12 x 16, 24 x 48, 16 x 16, 24 x 32, 32 x 32)
        public double PackageWidthWithoutByPass;                //!< (I) Package Width (Length : mm)
        public double PlateType;                                //!< (I) 플레이트구분코드
        public double BypassWidth;                              //!< (I) Bypass Width
        public double Option1;                                  //!< (I) Booster Fan
        public double Option2;                                  //!< (I) 자동차단댐퍼
        public double Option3;                                  //!< (I) Filter
    };

    public struct CKlingenburgPlatePriceOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double FormOfDesign;                             //!< (O) Form of Design
        public double EdgeDimension;                            //!< (O) Edge Dimension (1~9) (24 x 24, 12 x 24, 16 x 24, 16 x 32, 12 x 16, 24 x 48, 16 x 16, 24 x 32, 32 x 32)
        public double PackageWidthWithoutByPass;                //!< (O) Package Width (Length : mm)
        public double PlateType;                                //!< (O) 플레이트구분코드
        public double BypassWidth;                              //!< (O) Bypass Width
        public double Option1;                                  //!< (O) Booster Fan
        public double Option2;                                  //!< (O) 자동차단댐퍼
        public double Option3;                                  //!< (O) Filter
        public double Weight;                                   //!< (O) 무게
        public double Price;                                    //!< (O) 단가
    };
    #endregion

    #region Klingenburg Rotor HR Class / ErP

    public struct CKlingenburgRotorHRClassErPInput
    {
        public double AirPressure;                              //!< (I) Air Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Supply Air (m3/h)
        public double TypeRotormatrix;                          //!< (I) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (I) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (I) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double RotorDiameter;                            //!< (I) Rotor Diameter (See A.2.1.5 ErP Configuration)
    }

    public struct CKlingenburgRotorHRClassErPOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double AirPressure;                              //!< (O) Air Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (O) Standard Volume Supply Air (m3/h)
        public double TypeRotormatrix;                          //!< (O) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (O) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (O) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double RotorDiameter;                            //!< (O) Rotor Diameter (See A.2.1.5 ErP Configuration)
        public double EnergyEfficiency;                         //!< (O) 기존 ERP 효율
        public double HeatRecoveryClass;                        //!< (O) 기존 HR Class
        public double DrySensibleEfficiencyForBalancedAirFlowAccordingERP; //!< (O) 기존 열효율
        public double PressureDropSupplyAirStandardDensity;     //!< (O) 기존 압력강하_급기_스탠다드밀도 (급기측)
    };
    #endregion

    #region Klingenburg Rotor

    public struct CKlingenburgRotorInput
    {
        public double AirPressure;                              //!< (I) Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Fresh Air (m3/h)
        public double TemperatureFreshAirInlet;                 //!< (I) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumidityFreshAirInlet;            //!< (I) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeReturnAir;                  //!< (I) Standard Volume Return Air (m3/h)
        public double TemperatureReturnAirInlet;                //!< (I) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityReturnAirInlet;           //!< (I) Relative Humidity of Return Air Inlet (%)
        public double RotorType;                                //!< (I) Rotor Type (ROVA : X-ROV-xxx, ROE : X-ROE-xxx, ROEE : X-ROEE-xxx, ECO : X-ROE-E-xxx)
        public double RotorDiameter;                            //!< (I) Rotor Diameter (ROVA, ROE, ROEE size : mm, ECO size : HRWH1)
    };

    public struct CKlingenburgRotorInputEx
    {
        public double AirPressure;                              //!< (I) Pressure (Pa)
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Fresh Air (m3/h)
        public double TemperatureFreshAirInlet;                 //!< (I) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumidityFreshAirInlet;            //!< (I) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeReturnAir;                  //!< (I) Standard Volume Return Air (m3/h)
        public double TemperatureReturnAirInlet;                //!< (I) Temperature of Return Air Inlet (Deg. C)
        public double RelativeHumidityReturnAirInlet;           //!< (I) Relative Humidity of Return Air Inlet (%)
        public double TypeRotormatrix;                          //!< (I) Type Rotormatrix
        public double TypeFoilThickness;                        //!< (I) Foil Thickness
        public double TypeWaveConfiguration;                    //!< (I) Wave Configuration
        public double RotorDiameter;                            //!< (I) Rotor Diameter
    };

    public struct CKlingenburgRotorOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double AirPressure;                              //!< (O) Pressure (Pa)
        public double StandardVolumeSupplyAir;                  //!< (O) Standard Volume Fresh Air (m3/h)
        public double TemperatureSupplyAirInlet;                //!< (O) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumiditySupplyAirInlet;           //!< (O) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeExhaustAir;                 //!< (O) Standard Volume Return Air (m3/h)
        public double TemperatureExhaustAirInlet;               //!< (O) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityExhaustAirInlet;          //!< (O) Relative Humidity of Return Air Inlet (%)
        public double RotorType;                                //!< (O) Rotor Type (ROVA : X-ROV-xxx, ROE : X-ROE-xxx, ROEE : X-ROEE-xxx, ECO : X-ROE-E-xxx)
        public double RotorDiameter;                            //!< (O) Rotor Diameter (ROVA, ROE, ROEE size : mm, ECO size : HRWH1)
        public double OperatingVolumeSupplyAirInlet;            //!< (O) 실제체적_유입급기
        public double AbsoluteHumiditySupplyAirInlet;           //!< (O) 절대습도_유입급기
        public double OperatingVolumeSupplyAirOutlet;           //!< (O) 실제체적_유출급기
        public double TemperatureSupplyAirOutlet;               //!< (O) 온도_유출급기
        public double RelativeHumiditySupplyAirOutlet;          //!< (O) 상대습도_유출급기
        public double AbsoluteHumiditySupplyAirOutlet;          //!< (O) 절대습도_유출급기
        public double SensibleEfficiencySupplyAir;              //!< (O) 현열효율_급기
        public double LatentEfficiencySupplyAir;                //!< (O) 잠열효율_급기
        public double SensibleHeatSupplyAir;                    //!< (O) 현열_급기
        public double LatentHeatSupplyAir;                      //!< (O) 잠열_급기
        public double TotalHeatSupplyAir;                       //!< (O) 전열_급기
        public double HumidificationDehumidificationSupplyAir;  //!< (O) 가습제습량_급기
        public double CondensateSupplyAirSide;                  //!< (O) 콘덴서_급기측
        public double FaceAirVelocitySupplyAir;                 //!< (O) 전면풍속_급기
        public double PressureDropSupplyAir;                    //!< (O) 압력강하_급기
        public double OperatingVolumeExhaustAirInlet;           //!< (O) 실제체적_유입배기
        public double AbsoluteHumidityExhaustAirInlet;          //!< (O) 절대습도_유입배기
        public double OperatingVolumeExhaustAirOutlet;          //!< (O) 실제체적_유출배기
        public double TemperatureExhaustAirOutlet;              //!< (O) 온도_유출배기
        public double RelativeHumidityExhaustAirOutlet;         //!< (O) 상대습도_유출배기
        public double AbsoluteHumidityExhaustAirOutlet;         //!< (O) 절대습도_유출배기
        public double SensibleEfficiencyExhaustAir;             //!< (O) 현열효율_배기
        public double LatentEfficiencyExhaustAir;               //!< (O) 잠열효율_배기
        public double SensibleHeatExhaustAir;                   //!< (O) 현열_배기
        public double LatentHeatExhaustAir;                     //!< (O) 잠열_배기
        public double TotalHeatExhaustAir;                      //!< (O) 전열_배기
        public double HumidificationDehumidificationExhaustAir; //!< (O) 가습제습량_배기
        public double CondensateExhaustAirSide;                 //!< (O) 콘덴서_급기측
        public double FaceAirVelocityExhaustAir;                //!< (O) 전면풍속_배기
        public double PressureDropExhaustAir;                   //!< (O) 압력강하_배기
    };

    public struct CKlingenburgRotorPriceInput
    {
        public double HousingType;                              //!< (I) 하우징 형태
        public double RotorType;                                //!< (I) Rotor Type
        public double FoilThickness;                            //!< (I) FOIL 두께
        public double WaveHeight;                               //!< (I) Wave 폭
        public double HousingHeight;                            //!< (I) 하우징 높이
        public double HousingWidth;                             //!< (I) 하우징 폭
        public double RotorDiameter;                            //!< (I) Rotor Diameter
        public double OptionalDivision;                         //!< (I) Rotor 분할
        public double Option1;                                  //!< (I) 윤활유자동주입장치
        public double Option2;                                  //!< (I) 급기 필터
        public double Option3;                                  //!< (I) 배기 필터
    };

    public struct CKlingenburgRotorPriceOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double HousingType;                              //!< (O) 하우징 형태
        public double RotorType;                                //!< (O) Rotor Type
        public double FoilThickness;                            //!< (O) FOIL 두께
        public double WaveHeight;                               //!< (O) Wave 폭
        public double HousingHeight;                            //!< (O) 하우징 높이
        public double HousingWidth;                             //!< (O) 하우징 폭
        public double RotorDiameter;                            //!< (O) Rotor Diameter
        public double OptionalDivision;                         //!< (O) Rotor 분할
        public double Option1;                                  //!< (O) 윤활유자동주입장치
        public double Option2;                                  //!< (O) 급기 필터
        public double Option3;                                  //!< (O) 배기 필터
        public double HousingDepth;                             //!< (O) 하우징 길이
        public double Division;                                 //!< (O) 분할
        public double Weight;                                   //!< (O) 무게
        public double Price;                                    //!< (O) 가격
    };

    public struct CKlingenburgRotorWeightInput
    {
        public double HousingType;                              //!< (I) 하우징 형태
        public double TypeRotormatrix;                          //!< (I) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (I) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (I) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double HousingHeight;                            //!< (I) 하우징 높이
        public double HousingWidth;                             //!< (I) 하우징 폭
        public double RotorDiameter;                            //!< (I) Rotor Diameter
    };

    public struct CKlingenburgRotorWeightOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double HousingType;                              //!< (O) 하우징 형태
        public double TypeRotormatrix;                          //!< (O) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (O) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (O) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double HousingHeight;                            //!< (O) 하우징 높이
        public double HousingWidth;                             //!< (O) 하우징 폭
        public double RotorDiameter;                            //!< (O) Rotor Diameter
        public double Weight;                                   //!< (O) 무게
    };

    public struct CKlingenburgRotorLeakageInput
    {
        public double StandardVolumeFreshAir;                   //!< (I) Standard Volume Supply Air (m3/h)
        public double StandardVolumeReturnAir;                  //!< (I) Standard Volume Exhaust Air (m3/h)
        public double TypeRotormatrix;                          //!< (I) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (I) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (I) Rotor Type (See A.2 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double RotorDiameter;                            //!< (I) 로터 사이즈
        public double HousingType;                              //!< (I) 하우징 형식
        public double PurgeSector;                              //!< (I) 퍼지
        public double StaticPressureFreshInput;                 //!< (I) 급기입력시 정압값. Corrected static pressure for standard air density (kg/m3)
        public double StaticPressureFreshAir;                   //!< (I) 급기 정압값
        public double StaticPressureReturnInput;                //!< (I) 배기입력시 정압값. Corrected static pressure for standard air density (kg/m3)
        public double StaticPressureReturnAir;                  //!< (I) 배기 정압값
    };

    public struct CKlingenburgRotorLeakageOutput
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double StandardVolumeSupplyAir;                  //!< (급기측) Standard Volume Supply Air (m3/h)
        public double StandardVolumeExhaustAir;                 //!< (배기측) Standard Volume Exhaust Air (m3/h)
        public double TypeRotormatrix;                          //!< (O) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (O) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (O) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double RotorDiameter;                            //!< (O) 로터 사이즈
        public double HousingType;                              //!< (O) 하우징 형식
        public double PurgeSector;                              //!< (O) 퍼지
        public double StaticPressureSupplyInput;                //!< (급기측) 급기입력시 정압값
        public double StaticPressureSupplyAir;                  //!< (급기측) 급기 정압값
        public double StaticPressureExhaustInput;               //!< (배기측) 배기입력시 정압값
        public double StaticPressureExhaustAir;                 //!< (배기측) 배기 정압값
        public double StandardVolumeSupplyAirInlet;             //!< (O) Standard Volume Supply Air inlet (m3/h)
        public double StandardVolumeExhaustAirOutlet;           //!< (O) Standard Volume Exhaust Air outlet (m3/h)
        public double PressureDropSupplyAirStandardDensity;     //!< (O) 압력손실_급기_스탠다드밀도 (급기측)
        public double PressureDropExhaustAirStandardDensity;    //!< (O) 압력손실_배기_스탠다드밀도 (배기측)
        public double OACF;                                     //!< (O) Outdoor Air Correction Factor : OACF
        public double EATR;                                     //!< (O) Exhaust Air Transfer Ratio : EATR
        public double CarryOver;                                //!< (O) Carry Over
        public double PurgeFlow;                                //!< (O) 퍼지 유량
    };

    public struct CKlingenburgRotorOutputEx
    {
        public double ErrorMessage;                             //!< (O) Error message
        public double AirPressure;                              //!< (O) Pressure (Pa)
        public double StandardVolumeSupplyAir;                  //!< (O) Standard Volume Fresh Air (m3/h)
        public double TemperatureSupplyAirInlet;                //!< (O) Temperature of Fresh Air Inlet (Deg. C)
        public double RelativeHumiditySupplyAirInlet;           //!< (O) Relative Humidity of Fresh Air Inlet (%)
        public double StandardVolumeExhaustAir;                 //!< (O) Standard Volume Return Air (m3/h)
        public double TemperatureExhaustAirInlet;               //!< (O) Temberature of Return Air Inlet (Deg. C)
        public double RelativeHumidityExhaustAirInlet;          //!< (O) Relative Humidity of Return Air Inlet (%)
        public double TypeRotormatrix;                          //!< (0) Type Rotormatrix (See A.2 Configuration ErP, 0 is HYS2000, 1 is Std54, 2 is HES31, 3 is Q105)
        public double TypeFoilThickness;                        //!< (O) Foil Thickness (See A.2 Configuration ErP, 0 is 0.06mm, 1 is 0.07mm, 2 is 0.08mm, 3 is 0.09mm, 4 is 0.10mm, 5 is 0.12mm))
        public double TypeWaveConfiguration;                    //!< (O) Rotor Type (See Table A.2-1 Configuration ErP, 3 is H3, 6 is H5, 8 is H7)
        public double RotorDiameter;                            //!< (0) Rotor Diameter (See A.2.1.5 ErP Configuration)
        public double OperatingVolumeSupplyAirInlet;            //!< (O) 실제체적_유입급기
        public double AbsoluteHumiditySupplyAirInlet;           //!< (O) 절대습도_유입급기
        public double OperatingVolumeSupplyAirOutlet;           //!< (O) 실제체적_유출급기
        public double TemperatureSupplyAirOutlet;               //!< (O) 온도_유출급기
        public double RelativeHumiditySupplyAirOutlet;          //!< (O) 상대습도_유출급기
        public double AbsoluteHumiditySupplyAirOutlet;          //!< (O) 절대습도_유출급기
        public double SensibleEfficiencySupplyAir;              //!< (O) 현열효율_급기
        public double LatentEfficiencySupplyAir;                //!< (O) 잠열효율_급기
        public double SensibleHeatSupplyAir;                    //!< (O) 현열_급기
        public double LatentHeatSupplyAir;                      //!< (O) 잠열_급기
        public double TotalHeatSupplyAir;                       //!< (O) 전열_급기
        public double HumidificationDehumidificationSupplyAir;  //!< (O) 가습제습량_급기
        public double CondensateSupplyAirSide;                  //!< (O) 콘덴서_급기측
        public double FaceAirVelocitySupplyAir;                 //!< (O) 전면풍속_급기
        public double PressureDropSupplyAirOperationCondition;  //!< (O) 압력강하_급기_동작조건
        public double PressureDropSupplyAirStandardDensity;     //!< (O) 압력강하_급기_스탠다드밀도
        public double OperatingVolumeExhaustAirInlet;           //!< (O) 실제체적_유입배기
        public double AbsoluteHumidityExhaustAirInlet;          //!< (O) 절대습도_유입배기
        public double OperatingVolumeExhaustAirOutlet;          //!< (O) 실제체적_유출배기
        public double TemperatureExhaustAirOutlet;              //!< (O) 온도_유출배기
        public double RelativeHumidityExhaustAirOutlet;         //!< (O) 상대습도_유출배기
        public double AbsoluteHumidityExhaustAirOutlet;         //!< (O) 절대습도_유출배기
        public double SensibleEfficiencyExhaustAir;             //!< (O) 현열효율_배기
        public double LatentEfficiencyExhaustAir;               //!< (O) 잠열효율_배기
        public double SensibleHeatExhaustAir;                   //!< (O) 현열_배기
        public double LatentHeatExhaustAir;                     //!< (O) 잠열_배기
        public double TotalHeatExhaustAir;                      //!< (O) 전열_배기
        public double HumidificationDehumidificationExhaustAir; //!< (O) 가습제습량_배기
        public double CondensateExhaustAirSide;                 //!< (O) 콘덴서_급기측
        public double FaceAirVelocityExhaustAir;                //!< (O) 전면풍속_배기
        public double PressureDropExhaustAirOperationCondition; //!< (O) 압력강하_배기_동작조건
        public double PressureDropExhaustAirStandardDensity;    //!< (O) 압력강하_배기_스탠다드밀도
    };
    #endregion

    #region Motor

    public enum CMotorStatus
    {
        Separate = 0,
        Combined = 1,
    }

    public enum CMotorType
    {
        AC = 0,
        EC = 1,
    }
    #endregion

    #region Ziehl Abegg Web

    public enum CZiehlAbeggWebCalculateType
    {
        Fan = 0,
        Chart = 1
    }

    /// <summary>
    /// Electric supplies: a name other than NotSpecified splits on '_' into phase, voltage (V) and frequency (Hz).
    /// </summary>
    public enum CElectricSupply
    {
        NotSpecified = 0,
        Mains_1_230_50 = 1,
        Mains_3_400_50 = 2,
    }

    public enum CZiehlAbeggWebProductType
    {
        PF_00 = 0,
        PF_01 = 1,
        PF_50 = 2,
        PF_51 = 3
    }

    #endregion





    
    public delegate void CSET_CUSTOMER_INFO(out int ErrorMessage, string CustomerID, string DataPath);  // 고객인증 정보 설정

    public delegate void CSET_PRICE_MODE(out int ErrorMessage, out int Year, out int Month, out int Day, out int PriceMode);     // 가격변경 날짜 리턴. DLL 에서 리턴하는 것이므로 out 으로 선언.

}
