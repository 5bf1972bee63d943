namespace HVACCalculator.Common.Library {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Runtime.InteropServices;

    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/t1zz5y8c.aspx
    /// </summary>
    public class CPunkerOutput {
        public const int MaxString = 256;

        public int FanIndex;

        public int out_Anmerkung;
        public int out_ErpMesskategorie;
        public int out_ErpKennung;

        public StringBuilder out_LaufradBez;
        public StringBuilder out_LaufradPdf;
        public StringBuilder out_GehaeuseBez;
        public StringBuilder out_GehaeusePdf;
        public StringBuilder out_GehaeuseOefWkl;
        public StringBuilder out_EinstrBez;
        public StringBuilder out_EinstrPdf;
        public StringBuilder out_BildS;
        public StringBuilder out_BildB;

        public double out_V;
        public double out_dP_fa;
        public double out_dP_tot;
        public double out_LpA;
        public double out_LwA;
        public double out_n;
        public double out_Pwe;
        public double out_PweMax;
        public double out_Eta_fa;
        public double out_Eta_tot;
        public double out_EinbauBreite;
        public double out_Ueberlappung;

        public double out_ErpOptiV;
        public double out_ErpOptiP;
        public double out_ErpOptiPowEl;
        public double out_ErpOptiEta;
        public double out_ErpMotorEta;
        public double out_ErpZiel2013Eta;
        public double out_ErpZiel2015Eta;
        public double out_ErpEffgrad;

        public double OutletLw;
        public double OutletLwA;
        public double Outlet63;
        public double Outlet125;
        public double Outlet250;
        public double Outlet500;
        public double Outlet1000;
        public double Outlet2000;
        public double Outlet4000;
        public double Outlet8000;

        public int MaxRpm;

        public CPunkerOutput() {
            out_LaufradBez = new StringBuilder(MaxString);
            out_LaufradPdf = new StringBuilder(MaxString);
            out_GehaeuseBez = new StringBuilder(MaxString);
            out_GehaeusePdf = new StringBuilder(MaxString);
            out_GehaeuseOefWkl = new StringBuilder(MaxString);
            out_EinstrBez = new StringBuilder(MaxString);
            out_EinstrPdf = new StringBuilder(MaxString);
            out_BildS = new StringBuilder(MaxString);
            out_BildB = new StringBuilder(MaxString);
        }
    }

    public static class CPunkerLibrary {
        /// <summary>
        /// Kennlinien max. Länge
        /// </summary>
        public const int MaxMessWerte = 100;
        /// <summary>
        /// -2 ist beliebig, -1 ist nur reine Ventilatoren, > -1 sind Gruppen, ab bestimmten Größen ist das ein Bestandteil des Namens
        /// </summary>
        public const int DefaultGroup = -2;
        /// <summary>
        /// Gehäusewinkel: 0 = ungeteilt, 1..23 geteilt mit 15°..345° Innenwinkel 0 ist für alle spezifiziert
        /// </summary>
        public const int DefaultAngle = 0;
        public static string[] ChartNames = { "Sound power level at the operating point [Lwa, LwA, 63,125,250,500,1000,2000,4000,8000 Hz]",/*0In.*/
                                "Sound pressure level at the operating point [Lp, LpA, 63,125,250,500,1000,2000,4000,8000 Hz]",/*1In.*/
                                "Pressure free outlet / V",/*2In*/"Total Print / V",/*3In*/"Shaft power / V",/*4In*/"Waves efficiency free outlet / V",/*5In*/"total waves efficiency = V",/*6In*/
                                "Sound pressure level rated / V",/*7In*/"Sound pressure level A-Reviewed / V",/*8In*/"Sound power level unweighted / V",/*9In*/"Sound power level A-Reviewed / V",/*10In*/
                                "Number of copies bez. pressure free outlet / delivery number'phi'",/*11In*/"Number of copies bez. on total pressure / delivery number'phi'",/*12In*/"COP'Lambda' / delivery number'phi'",/*13In*/
                                "Waves efficiency free outlet / delivery number'phi'",/*14In*/"total waves'phi' efficiency / Delivery Number",/*15In*/"Torque / V" };/*16In*/
        public static string[] Codes = {
                // Drehzahl bei 4 poligem Motor max 1450Upm
                "Dclassic 225 x 63-E", //R630 - 6400 Upm
                "Dclassic 250 x 71-E", //R710 - 5800 Upm
                "Dclassic 280 x 80-E", //R800 - 5200 Upm
                "Dclassic 315 x 90-E", // R900 - 4600 Upm
                "Dclassic 355 x 100-E", // R1000 - 4100 Upm
                "Dclassic 400 x 112-E", // R1120 - 3600 Upm
                "Dclassic 450 x 125-E", // R1250 - 3200 Upm
                "Dclassic 500 x 140-E", // R1400 - 2900 Upm
                "Dclassic 560 x 160-E", // R1600 - 2600 Upm
                "Dclassic 630 x 180-E", // R1800 - 2300 Upm
                "Dclassic 710 x 200-E", // R2000 - 2100 Upm
                "Dclassic 800 x 224-E", // R2240 - 1850 Upm
                "Dclassic 900 x 250-E", // R2500 - 1600 Upm
                "Dclassic 1000 x 280-E", // R2800 - 1400 Upm

                // Drehzahl bei 4 poligem Motor max 1450Upm
                "R63D2-ALU 250 x 71-E", // R710 - 5800 Upm
                "R63D2-ALU 280 x 80-E", // R800 - 5200 Upm
                "R63D2-ALU 315 x 90-E", // R900 - 4600 Upm
                "R63D2-ALU 355 x 100-E", // R1000 - 4100 Upm
                "R63D2-ALU 400 x 112-E", // R1120 - 3600 Upm
                "R63D2-ALU 450 x 125-E", // R1250 - 3200 Upm
                "R63D2-ALU 500 x 140-E", // R1400 - 2900 Upm
                "R63D2-ALU 560 x 160-E", // R1600 - 2600 Upm
                "R63D2-ALU 630 x 180-E", // R1800 - 2300 Upm
                "R63D2-ALU 710 x 200-E", // R2000 - 2100 Upm
                "R63D2-ALU 800 x 224-E", // R2240 - 1850 Upm
                "R63D2-ALU 900 x 250-E", // R2500 - 1600 Upm
                "R63D2-ALU 1000 x 280-E", // R2800 - 1400 Upm

                // Drehzahl bei 4 poligem Motor max 1450Upm
                "Dlight 225 x 63-E",
                "Dlight 250 x 71-E",
                "Dlight 280 x 80-E",
                "Dlight 315 x 90-E",
                "Dlight 355 x 100-E",
                "Dlight 400 x 112-E",
                "Dlight 450 x 125-E",
                "Dlight 500 x 140-E",
                "Dlight 560 x 160-E",
                "Dlight 630 x 180-E",

                // Drehzahl bei 4 poligem Motor max 1500Upm
                "Dprime 315 x 94-E", // R900 - 4600 Upm
                "Dprime 355 x 106-E", // R1000 - 4100 Upm
                "Dprime 400 x 120-E", // R1120 - 3600 Upm
                "Dprime 450 x 135-E", // R1250 - 3200 Upm
                "Dprime 500 x 150-E", // R1400 - 2900 Upm
                "Dprime 560 x 168-E", // R1600 - 2600 Upm
                "Dprime 630 x 189-E", // R1800 - 2300 Upm
                "Dprime 710 x 213-E", // R2000 - 2100 Upm
                "Dprime 800 x 240-E", // R2240 - 1850 Upm
                "Dprime 900 x 270-E", // R2500 - 1600 Upm
                "Dprime 1000 x 300-E", // R2800 - 1400 Upm
            };
        public static int[] MaxRpms = {
                // Drehzahl bei 4 poligem Motor max 1450Upm
                6400, //R630 - 6400 Upm
                5800, //R710 - 5800 Upm
                5200, //R800 - 5200 Upm
                4600, // R900 - 4600 Upm
                4100, // R1000 - 4100 Upm
                3600, // R1120 - 3600 Upm
                3200, // R1250 - 3200 Upm
                2900, // R1400 - 2900 Upm
                2600, // R1600 - 2600 Upm
                2300, // R1800 - 2300 Upm
                2100, // R2000 - 2100 Upm
                1850, // R2240 - 1850 Upm
                1600, // R2500 - 1600 Upm
                1400, // R2800 - 1400 Upm

                // Drehzahl bei 4 poligem Motor max 1450Upm
                5800, //R710 - 5800 Upm
                5200, //R800 - 5200 Upm
                4600, // R900 - 4600 Upm
                4100, // R1000 - 4100 Upm
                3600, // R1120 - 3600 Upm
                3200, // R1250 - 3200 Upm
                2900, // R1400 - 2900 Upm
                2600, // R1600 - 2600 Upm
                2300, // R1800 - 2300 Upm
                2100, // R2000 - 2100 Upm
                1850, // R2240 - 1850 Upm
                1600, // R2500 - 1600 Upm
                1400, // R2800 - 1400 Upm

                // Drehzahl bei 4 poligem Motor max 1450Upm
                4700,
                4200,
                3750,
                3350,
                2950,
                2650,
                2350,
                2100,
                1850,
                1550,

                // Drehzahl bei 4 poligem Motor max 1500Upm
                4600, // R900 - 4600 Upm
                4100, // R1000 - 4100 Upm
                3600, // R1120 - 3600 Upm
                3200, // R1250 - 3200 Upm
                2900, // R1400 - 2900 Upm
                2600, // R1600 - 2600 Upm
                2300, // R1800 - 2300 Upm
                2100, // R2000 - 2100 Upm
                1850, // R2240 - 1850 Upm
                1600, // R2500 - 1600 Upm
                1400, // R2800 - 1400 Upm
            };

        /// <summary>
        /// Lädt das Ventilatoren Fan Kennline Datenbank
        /// </summary>
        /// <param name="in_DllPath"></param>
        /// <returns></returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_LOADW([MarshalAs(UnmanagedType.LPWStr)] String in_DllPath);

        /// <summary>
        /// Sprache 0=Deutsch, 1=Englisch 2=Französisch für die Antworten der DLL
        /// </summary>
        /// <param name="in_Lang">0=Deutsch, 1=Englisch 2=Französisch</param>
        /// <returns></returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_LANG(int in_Lang);

        /// <summary>
        /// Frage Listeninhalt ab
        /// </summary>
        /// <param name="in_Ilist"></param>
        /// <param name="in_Iline"></param>
        /// <param name="out_ListItem"></param>
        /// <returns></returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_LISTSW(int in_Ilist, int in_Iline, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_ListItem);

        /// <summary>
        /// Auslegung
        /// </summary>
        /// <param name="in_AuswV">Solll-Luftvolumen</param>
        /// <param name="in_AuswP">Soll-Druck</param>
        /// <param name="in_AuswDproz">Motorleistungsreserve</param>
        /// <param name="in_AuswN">Soll-Drehzahl, 0 ist beliebig oder 1..99999 in 1/min</param>
        /// <param name="in_AuswNmax">Maximale Drehzahl, 0 ist beliebige Drehzahl oder 1..99999 in 1/min</param>
        /// <param name="in_AuswRho">Luftdichte, 0 ist beliebig oder Luftdichte in kg/m³</param>
        /// <param name="in_AuswD2min">Min. Laufraddurchmesser, 0 ist beliebig oder Durchmesser in mm</param>
        /// <param name="in_AuswD2max">Max. Laufraddurchmesser, 0 ist beliebig oder Durchmesser in mm</param>
        /// <param name="in_AuswEinbhMin">Minimale Einbaubreite, 0 ist beliebig oder Breite in mm</param>
        /// <param name="in_AuswEinbhMax">Maximale Einbaubreite, 0 ist beliebig oder Breite in mm</param>
        /// <param name="in_LpAbstand">Abstand Ansaug- Meßseite, -1 = Standard</param>
        /// <param name="in_AuswDart">Auswahlart</param>
        /// <param name="in_AuswGehWinkel">Gehäuse-Schnittwinkel (0=unbeliebig, > 0 Spezifikation von 15[Grad]...345[Grad], sonst keine Vorgabe)</param>
        /// <param name="in_AuswTypNr">Gruppe der zugeordneten Ventilatoren (-2=alle, -1 = reine Ventilatoren)</param>
        /// <param name="in_AuswFlut">Auswahl nur freiblasende Ventilatoren (0=unbeliebig, 1=nur freiblasend (ohne Kanal), 2=nur saugseitig geflutet (im Gehäuse, ohne Kanal), 3=nur ansaugseitig (freiblasend mit Kanal), 4=saugseitig geflutet mit Gehäuse, mit Kanal)</param>
        /// <param name="in_AuswArt">Gehäuseart (0=unbeliebig, 1=nur Blecharbeit, 2 Kunststoff, 3 Gußgehäuse)</param>
        /// <param name="in_AuswSort">Sortierung (0=unsortiert, 1=Ventilator-Typencode, 2= Baugroße-Bezeichnung, 3=Bezeichnung Gehäuse+Laufrad, 4=Bezeichnung Laufrad+Gehäuse, 5 Mindestschalldruckpegel</param>
        /// <param name="out_Nresult">Anzahl gefundene Ventilatoren, CAT_RESULTW holt die jeweiligen Angaben</param>
        /// <returns></returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_SEARCH(double in_AuswV, double in_AuswP, double in_AuswDproz, double in_AuswN, double in_AuswNmax, double in_AuswRho, double in_AuswD2min, double in_AuswD2max, double in_AuswEinbhMin, double in_AuswEinbhMax, double in_LpAbstand, int in_AuswDart, int in_AuswGehWinkel, int in_AuswTypNr, int in_AuswFlut, int in_AuswArt, int in_AuswSort, ref int out_Nresult);

        /// <summary>
        /// Liste der Bestpunkt-Ventilatoren mit neuer ErP 2015 Auswahl
        /// </summary>
        /// <param name="in_AuswV">Solll-Luftvolumen</param>
        /// <param name="in_AuswP">Soll-Druck</param>
        /// <param name="in_AuswDproz">Motorleistungsreserve</param>
        /// <param name="in_AuswN">Soll-Drehzahl, 0 ist beliebig oder 1..99999 in 1/min</param>
        /// <param name="in_AuswNmax">Maximale Drehzahl, 0 ist beliebige Drehzahl oder 1..99999 in 1/min</param>
        /// <param name="in_AuswRho">Luftdichte, 0 ist beliebig oder Luftdichte in kg/m³</param>
        /// <param name="in_AuswD2min">Min. Laufraddurchmesser, 0 ist beliebig oder Durchmesser in mm</param>
        /// <param name="in_AuswD2max">Max. Laufraddurchmesser, 0 ist beliebig oder Durchmesser in mm</param>
        /// <param name="in_AuswEinbhMin">Minimale Einbaubreite, 0 ist beliebig oder Breite in mm</param>
        /// <param name="in_AuswEinbhMax">Maximale Einbaubreite, 0 ist beliebig oder Breite in mm</param>
        /// <param name="in_LpAbstand">Abstand Ansaug- Meßseite, -1 = Standard</param>
        /// <param name="in_AuswDart">Auswahlart (0=Bestpunktliste)</param>
        /// <param name="in_AuswGehWinkel">Gehäuse-Schnittwinkel (0=unbeliebig, 1=unbeliebig, >1 Spezifikation von 15[Grad]...345[Grad], sonst keine Vorgabe)</param>
        /// <param name="in_AuswTypNr">Gruppe der zugeordneten Ventilatoren (-2=alle, -1 = reine Ventilatoren)</param>
        /// <param name="in_AuswFlut">Auswahl nur freiblasende Ventilatoren (0=unbeliebig, 1=nur freiblasend (ohne Kanal), 2=nur saugseitig geflutet (im Gehäuse, ohne Kanal), 3=nur ansaugseitig (freiblasend mit Kanal), 4=saugseitig geflutet mit Gehäuse, mit Kanal)</param>
        /// <param name="in_AuswArt">Gehäuseart (0=unbeliebig, 1=nur Blecharbeit, 2 Kunststoff, 3 Gußgehäuse)</param>
        /// <param name="in_AuswSort">Sortierung (0=unsortiert, 1=Ventilator-Typencode, 2= Baugroße-Bezeichnung, 3=Bezeichnung Gehäuse+Laufrad, 4=Bezeichnung Laufrad+Gehäuse, 5 Mindestschalldruckpegel</param>
        /// <param name="in_ErpMesskategorie">ErP Messkategorie (-1=bestpunkt, 0=nach Ventilatorwahl/freie Zuordnung, A,B,C,D)</param>
        /// <param name="in_ErpPolZahl">ErP PolZahl (0=beliebig, 2,3,4,5,6 usw.)</param>
        /// <param name="in_ErpFrequenz">ErP Frequenz (0=beliebig, 10, 50, 60, 132)</param>
        /// <param name="in_ErpFilter">ErP mit Filter,0=beliebig, >=1: mit Filter)</param>
        /// <param name="out_Nresult">Anzahl gefundene Ventilatoren, CAT_RESULTW holt die jeweiligen Angaben</param>
        /// <returns>int-Fehlercode, 0=kein Fehler</returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_SEARCH_EX(double in_AuswV, double in_AuswP, double in_AuswDproz, double in_AuswN, double in_AuswNmax, double in_AuswRho, double in_AuswD2min, double in_AuswD2max, double in_AuswEinbhMin, double in_AuswEinbhMax, double in_LpAbstand, int in_AuswDart, int in_AuswGehWinkel, int in_AuswTypNr, int in_AuswFlut, int in_AuswArt, int in_AuswSort, int in_ErpMesskategorie, int in_ErpPolZahl, int in_ErpFrequenz, int in_ErpFilter, ref int out_Nresult);

        /// <summary>
        /// Zeige das Ergebnis einer Gruppe (muß Vorher mit CAT_SEARCH_EX ausgelöst werden)
        /// </summary>
        /// <param name="in_Iresult">Index der gefundenen Ventilatoren 0..out_Nresult-1, out_Nresult is das Ergebnis aus CAT_SEARCH</param>
        /// <param name="out_LaufradBez">Beztext Laufrad im Ergebnis</param>
        /// <param name="out_LaufradPdf">PDF Datei Laufrad im Ergebnis</param>
        /// <param name="out_GehaeuseBez">Beztext Gehäuse im Ergebnis</param>
        /// <param name="out_GehaeusePdf">PDF Datei Gehäuse im Ergebnis</param>
        /// <param name="out_GehaeuseOefWkl">Öffnungswinkel Gehäuse im Ergebnis</param>
        /// <param name="out_EinstrBez">Beztext Einströmdüse im Ergebnis</param>
        /// <param name="out_EinstrPdf">PDF Datei Einströmdüse im Ergebnis</param>
        /// <param name="out_BildS">Bildname BMP/JPG im Ergebnis</param>
        /// <param name="out_BildB">Bildname BMP/JPG Groß im Ergebnis</param>
        /// <param name="out_V">Luftvolumen im Ergebnis</param>
        /// <param name="out_dP_fa">stat. Freiblasdruckerhöhung im Ergebnis</param>
        /// <param name="out_dP_tot">stat. Druckerhöhung im Ergebnis</param>
        /// <param name="out_LpA">Schalldruckpegel im Ergebnis</param>
        /// <param name="out_LwA">Schallleistungspegel im Ergebnis</param>
        /// <param name="out_n">Drehzahl im Ergebnis</param>
        /// <param name="out_Pwe">Wellenleistung im Ergebnis</param>
        /// <param name="out_PweMax">Motorleistung im Ergebnis</param>
        /// <param name="out_Eta_fa">stat. Wirkungsgrad Freiblasdruckerhöhung im Ergebnis</param>
        /// <param name="out_Eta_tot">stat. Wirkungsgrad im Ergebnis</param>
        /// <param name="out_EinbauBreite">Einbaubreite im Ergebnis</param>
        /// <param name="out_Ueberlappung">Überlappung im Ergebnis</param>
        /// <param name="out_Anmerkung">Anmerkungsnummer zum Ergebnis</param>
        /// <returns>int-Fehlercode, 0=kein Fehler</returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_RESULTW(int in_Iresult,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_LaufradBez,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_LaufradPdf,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_GehaeuseBez,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_GehaeusePdf,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_GehaeuseOefWkl,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_EinstrBez,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_EinstrPdf,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_BildS,
                         [MarshalAs(UnmanagedType.LPWStr)] StringBuilder out_BildB,
                         ref double out_V,
                         ref double out_dP_fa,
                         ref double out_dP_tot,
                         ref double out_LpA,
                         ref double out_LwA,
                         ref double out_n,
                         ref double out_Pwe,
                         ref double out_PweMax,
                         ref double out_Eta_fa,
                         ref double out_Eta_tot,
                         ref double out_EinbauBreite,
                         ref double out_Ueberlappung,
                         ref int out_Anmerkung);

        /// <summary>
        /// Kennlinie eines Ventilators der Auswahlliste holen
        /// </summary>
        /// <param name="in_Iresult">Index 0..(gefundene Ventilatoren-1), out_Nresult)</param>
        /// <param name="in_Ikennl">Kennlinienspezifikation, -1 = Schallwerte am Arbeitspunkt, >=0 = individuelle Kennlinienauswahl</param>
        /// <param name="out_Nwerte">liefert die Anzahl Messwerte in out_Xwerte/out_Ywerte zurück</param>
        /// <param name="out_Xwerte">x-Messwerte</param>
        /// <param name="out_Ywerte">y-Messwerte</param>
        /// <returns>int-Fehlercode, 0=kein Fehler</returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_KENNL(int in_Iresult, int in_Ikennl, ref int out_Nwerte, ref double out_Xwerte, ref double out_Ywerte);

        /// <summary>
        /// Werte an optimalem Arbeitspunkt versionsunabhängig
        /// </summary>
        /// <param name="in_Iresult">Index im Wahlergebnis</param>
        /// <param name="out_ErpMesskategorie">ErP Mesaskategorie 0.. 4=D</param>
        /// <param name="out_ErpKennung">ErP Kennung Erzeugnis</param>
        /// <param name="out_ErpOptiV">optimale Flow</param>
        /// <param name="out_ErpOptiP">optimaler statischer Druck</param>
        /// <param name="out_ErpOptiPowEl">optimale Motorleistung aufg. n. ErP</param>
        /// <param name="out_ErpOptiEta">optimaler Lueftereffizienz</param>
        /// <param name="out_ErpMotorEta">Motorwirkungsgrad</param>
        /// <param name="out_ErpZiel2013Eta">ErP Ziel2013 Soll Gesamteffgrad workpoint</param>
        /// <param name="out_ErpZiel2015Eta">Lueftereffizteffizienz ErP Ziel 2015 Soll Gesamteffgrad workpoint</param>
        /// <param name="out_ErpEffgrad">Frage Ziel 2015 in %</param>
        /// <returns>int-Fehlercode, 0=kein Fehler</returns>
        [DllImport(@"PunkerDllCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int CAT_ERPVAL(int in_Iresult, ref int out_ErpMesskategorie, ref int out_ErpKennung,
              ref double out_ErpOptiV, ref double out_ErpOptiP, ref double out_ErpOptiPowEl, ref double out_ErpOptiEta, ref double out_ErpMotorEta,
              ref double out_ErpZiel2013Eta, ref double out_ErpZiel2015Eta, ref double out_ErpEffgrad);

        static CPunkerLibrary() {
            if (Environment.Is64BitProcess) {
                return;
            }
            String AppPath = AppDomain.CurrentDomain.BaseDirectory;
            CAT_LOADW(Path.Combine(AppPath, @"Punker\"));
            CAT_LANG(1);
        }

        /// <summary>
        /// Leert die Ventilatoren
        /// </summary>
        public static void Clear() {
            FanSelectionCount = 0;
        }

        /// <summary>
        /// Holt die maximale Drehzahl des Ventilators
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static int GetMaxRpm(String Code) {
            int i = Framework.Utils.CUtils.IndexOf((System.Collections.IList)Codes, Code, false);
            if (i != -1) {
                return MaxRpms[i];
            }
            return 0;
        }

        static int FanSelectionCount = 0;
        /// <summary>
        /// Berechnet den Ventilator für eine definierte Anzahl Ventilatoren
        /// </summary>
        /// <param name="FanName">Der gesuchte Ventilator</param>
        /// <param name="AirFlow"></param>
        /// <param name="PressureDrop"></param>
        /// <param name="AirDensity"></param>
        /// <param name="MotorPowerCorrection"> [%] 0 = default </param>
        /// <param name="FirstTime">Initialisieren</param>
        /// <returns></returns>
        public static CPunkerOutput CalculateFan(String FanName, Double AirFlow, Double PressureDrop, Double AirDensity, Double MotorPowerCorrection, Boolean FirstTime) {
            int Ierror;
            if (FirstTime) {
                Clear();
                Ierror = CAT_SEARCH_EX(AirFlow, PressureDrop, MotorPowerCorrection == 0d ? 5d : MotorPowerCorrection, 1450, 3000, AirDensity, 67, 1000, 0, 1500, -1, 1, DefaultAngle, DefaultGroup, 0/*Baureihe = *-2:beliebig, erste Ziffer: 0 = Freiblasend, > 0 Gesamt-Kanal-Typ*/
                  , 0, 1, 0, 4, 1, 0, ref FanSelectionCount);
                if (Ierror != 0 || FanSelectionCount == 0) {
                    return null;
                }
            }
            for (int i = 0; i < FanSelectionCount; i++) {
                CPunkerOutput Output = new CPunkerOutput();
                Output.FanIndex = i;
                Ierror = CAT_RESULTW(i, Output.out_LaufradBez, Output.out_LaufradPdf,
                   Output.out_GehaeuseBez,
                   Output.out_GehaeusePdf,
                   Output.out_GehaeuseOefWkl, Output.out_EinstrBez,
                   Output.out_EinstrPdf, Output.out_BildS, Output.out_BildB, ref Output.out_V, ref Output.out_dP_fa, ref Output.out_dP_tot, ref Output.out_LpA, ref Output.out_LwA,
                   ref Output.out_n, ref Output.out_Pwe, ref Output.out_PweMax,
                   ref Output.out_Eta_fa, ref Output.out_Eta_tot,
                   ref Output.out_EinbauBreite, ref Output.out_Ueberlappung,
                   ref Output.out_Anmerkung);
                if (Ierror != 0) {
                    return null;
                }
                Output.MaxRpm = GetMaxRpm(FanName);
                if (Framework.Utils.CUtils.InvariantCompare(Output.out_LaufradBez.ToString(), FanName)) {
                    Int32 Nwerte = 0;
                    Double[] Xwerte = new Double[MaxMessWerte];
                    Double[] Ywerte = new Double[MaxMessWerte];
                    Ierror = CAT_KENNL(i, -1, ref Nwerte, ref Xwerte[0], ref Ywerte[0]);
                    if (Ierror != 0 || Nwerte != 10) {
                        return null;
                    }
                    Output.OutletLw = Ywerte[0];
                    Output.OutletLwA = Ywerte[1];
                    Output.Outlet63 = Ywerte[2];
                    Output.Outlet125 = Ywerte[3];
                    Output.Outlet250 = Ywerte[4];
                    Output.Outlet500 = Ywerte[5];
                    Output.Outlet1000 = Ywerte[6];
                    Output.Outlet2000 = Ywerte[7];
                    Output.Outlet4000 = Ywerte[8];
                    Output.Outlet8000 = Ywerte[9];
                    return Output;
                }
            }
            return null;
        }

        public static System.Drawing.PointD[] GetChartPoints(String FanName, Double AirFlow, Double PressureDrop, Double AirDensity, Double MotorPowerCorrection) {
            CPunkerOutput Output = CalculateFan(FanName, AirFlow, PressureDrop, AirDensity, MotorPowerCorrection, true);
            if (Output != null) {
                return GetChartPoints(Output);
            }
            return null;
        }

        public static System.Drawing.PointD[] GetChartPoints(CPunkerOutput Output) {
            Int32 Ierror, Nwerte = 0;
            Double[] Xwerte = new Double[MaxMessWerte];
            Double[] Ywerte = new Double[MaxMessWerte];
            Ierror = CAT_KENNL(Output.FanIndex, 1, ref Nwerte, ref Xwerte[0], ref Ywerte[0]);
            if (Ierror != 0) {
                return null;
            }
            System.Drawing.PointD[] Result = new System.Drawing.PointD[Nwerte];
            for (Int32 i = 0; i < Nwerte; i++) {
                Result[i] = new System.Drawing.PointD(Math.Round(Xwerte[i]), Math.Round(Ywerte[i]));
            }
            return Result;
        }

        public static void Test() {
            StringBuilder ListItem = new StringBuilder(CPunkerOutput.MaxString);
            System.Collections.Generic.Dictionary<Int32, String> Groups = new System.Collections.Generic.Dictionary<Int32, String>();
            int i = DefaultGroup;
            while (CAT_LISTSW(0, i, ListItem) == 0) {
                Groups.Add(i, ListItem.ToString());
                i++;
            }
            i = 0;
            System.Collections.Generic.Dictionary<Int32, String> Angles = new System.Collections.Generic.Dictionary<Int32, String>();
            while (CAT_LISTSW(1, i, ListItem) == 0) {
                Angles.Add(i, ListItem.ToString());
                i++;
            }
            int Ierror;
            int Nresult = 0;
            Ierror = CAT_SEARCH_EX(3000d/*Volumenstrom*/, 500/*Druck*/, 5 /*Reserve*/, 1450/*Drehzahl*/, 3000, 1.205/*DL*/, 67, 1000,
               0, 1500, -1, 1, DefaultAngle, DefaultGroup, 0/*Baureihe = *-2:beliebig, erste Ziffer: 0 = Freiblasend, > 0 Gesamt-Kanal-Typ*/
               , 0, 1, 0, 4, 1, 0,
               ref Nresult);
            for (int l = 0; l < Nresult; l++) {
                CPunkerOutput co = new CPunkerOutput();
                Ierror = CAT_RESULTW(l,
                   co.out_LaufradBez, co.out_LaufradPdf,
                   co.out_GehaeuseBez,
                   co.out_GehaeusePdf,
                   co.out_GehaeuseOefWkl, co.out_EinstrBez,
                   co.out_EinstrPdf, co.out_BildS, co.out_BildB, ref co.out_V, ref co.out_dP_fa, ref co.out_dP_tot, ref co.out_LpA, ref co.out_LwA,
                   ref co.out_n, ref co.out_Pwe, ref co.out_PweMax,
                   ref co.out_Eta_fa, ref co.out_Eta_tot,
                   ref co.out_EinbauBreite, ref co.out_Ueberlappung,
                   ref co.out_Anmerkung);
                Console.WriteLine("Ergebniszeile " + l);
                Console.WriteLine("CAT_RESULT: result=" + Ierror);
                Console.WriteLine("out_LaufradBez=    \t" + co.out_LaufradBez);
                Console.WriteLine("out_LaufradPdf=    \t" + co.out_LaufradPdf);
                Console.WriteLine("out_GehaeuseBez=   \t" + co.out_GehaeuseBez);
                Console.WriteLine("out_GehaeusePdf=   \t" + co.out_GehaeusePdf);
                Console.WriteLine("out_GehaeuseOefWkl=\t" + co.out_GehaeuseOefWkl);
                Console.WriteLine("out_EinstrBez=     \t" + co.out_EinstrBez);
                Console.WriteLine("out_EinstrPdf=     \t" + co.out_EinstrPdf);
                Console.WriteLine("out_BildS=         \t" + co.out_BildS);
                Console.WriteLine("out_BildB=         \t" + co.out_BildB);
                Console.WriteLine("out_V=             \t" + co.out_V);
                Console.WriteLine("out_dP_fa=         \t" + co.out_dP_fa);
                Console.WriteLine("out_dP_tot=        \t" + co.out_dP_tot);
                Console.WriteLine("out_LpA=           \t" + co.out_LpA);
                Console.WriteLine("out_LwA=           \t" + co.out_LwA);
                Console.WriteLine("out_n=             \t" + co.out_n);
                Console.WriteLine("out_Pwe=           \t" + co.out_Pwe);
                Console.WriteLine("out_PweMax=        \t" + co.out_PweMax);
                Console.WriteLine("out_Eta_fa=        \t" + co.out_Eta_fa);
                Console.WriteLine("out_Eta_tot=       \t" + co.out_Eta_tot);
                Console.WriteLine("out_EinbauBreite=  \t" + co.out_EinbauBreite);
                Console.WriteLine("out_Ueberlappung=  \t" + co.out_Ueberlappung);
                Console.WriteLine("out_Anmerkung=     \t" + co.out_Anmerkung);
                Console.WriteLine();

                Ierror = CAT_ERPVAL(l, ref co.out_ErpMesskategorie, ref co.out_ErpKennung,
                   ref co.out_ErpOptiV, ref co.out_ErpOptiP, ref co.out_ErpOptiPowEl, ref co.out_ErpOptiEta, ref co.out_ErpMotorEta,
                   ref co.out_ErpZiel2013Eta, ref co.out_ErpZiel2015Eta, ref co.out_ErpEffgrad);
                Console.WriteLine("CAT_ERPVAL: result=" + Ierror);
                Console.WriteLine("out_ErpMesskategorie=" + co.out_ErpMesskategorie);
                Console.WriteLine("out_ErpKennung=    \t" + co.out_ErpKennung);
                Console.WriteLine("out_ErpOptiV=      \t" + co.out_ErpOptiV);
                Console.WriteLine("out_ErpOptiP=      \t" + co.out_ErpOptiP);
                Console.WriteLine("out_ErpOptiPowEl=  \t" + co.out_ErpOptiPowEl);
                Console.WriteLine("out_ErpOptiEta=    \t" + co.out_ErpOptiEta);
                Console.WriteLine("out_ErpMotorEta=   \t" + co.out_ErpMotorEta);
                Console.WriteLine("out_ErpZiel2013Eta=\t" + co.out_ErpZiel2013Eta);
                Console.WriteLine("out_ErpZiel2015Eta=\t" + co.out_ErpZiel2015Eta);
                Console.WriteLine("out_ErpEffgrad=    \t" + co.out_ErpEffgrad);
                Console.WriteLine();
                int Ikennl = -1;
                foreach (String ichart in ChartNames) {
                    Console.WriteLine(ichart);
                    Int32 Nwerte = 0;
                    Double[] Xwerte = new Double[MaxMessWerte];
                    Double[] Ywerte = new Double[MaxMessWerte];
                    Ierror = CAT_KENNL(l, Ikennl, ref Nwerte, ref Xwerte[0], ref Ywerte[0]);
                    Console.WriteLine("Ergebniszeile " + l + ", Auswertung " + Ikennl);
                    Console.WriteLine("CAT_RESULT: result=" + Ierror);
                    for (int m = 0; m < Nwerte; m++) {
                        Console.WriteLine("X=" + Xwerte[m] + "\tY=" + Ywerte[m]);
                    }
                    Console.WriteLine();
                    Ikennl++;
                }
            }
            Console.WriteLine("Press <ENTER> to exit...");
            Console.ReadLine();
        }
    }
}
