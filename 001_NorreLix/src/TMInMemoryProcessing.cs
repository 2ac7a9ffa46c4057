using System;

namespace NorreLix
{
    public  class TMInMemoryProcessing
    {
        string[] ProcessesSTR;
        public struct InMemoryComponent
        {
            public string ProcessName;
            public TMap ProcessMap;
            public int[] Counters;
        }

        public InMemoryComponent[] InMemoryComponents;

        public void Initialize(string InMemoryCommand)
        {
            int i = 0;
            try
            {
                ProcessesSTR = InMemoryCommand.Split(Convert.ToChar(","));
                InMemoryComponents = new InMemoryComponent[ProcessesSTR.Length];
                for (i = 0; i < ProcessesSTR.Length; i++)
                {
                    InMemoryComponents[i] = new InMemoryComponent();
                    InMemoryComponents[i].ProcessMap = new TMap();
                    InMemoryComponents[i].Counters = new int[10];


                    InMemoryComponents[i].ProcessMap.LoadMap(ProcessesSTR[i]);
                    InMemoryComponents[i].ProcessName = InMemoryComponents[i].ProcessMap.MapName;
                }
            }
            catch (Exception e)
            {
                ApplicationException underlyingEx = new ApplicationException("Initialize In Memory Processing:" + e.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }
        }

        public string[] ExecuteExternal(InMemoryComponent IMC, string[] INString, ref int[] Counters)
        {
            string[] Result = new string[6];
            switch (IMC.ProcessMap.MapName)
            {
                case "SatoriWeb":
                    TMAddressCleansing.SatoriWeb clsSatoriWeb = new TMAddressCleansing.SatoriWeb();
                    Result = clsSatoriWeb.Execute(INString);
                    switch (Result[0].Substring(0, 1))
                    {
                        case "V":
                            Counters[0] = Counters[0] + 1;
                            break;
                        case "C":
                            Counters[1] = Counters[1] + 1;
                            break;
                        case "N":
                            Counters[2] = Counters[2] + 1;
                            break;
                    }
                    break;

                case "StreetPerfect":
                    TMAddressCleansing.AddressCleansing clsAddressCleansing = new TMAddressCleansing.AddressCleansing();
                    Result = clsAddressCleansing.Execute(INString);
                    switch (Result[0].Substring(0, 1))
                    {
                        case "V":
                            Counters[0] = Counters[0] + 1;
                            break;
                        case "C":
                            Counters[1] = Counters[1] + 1;
                            break;
                        case "N":
                            Counters[2] = Counters[2] + 1;
                            break;
                    }
                    break;

                default:
                    Result = new string[6];
                    break;
            }
            return Result;
        }
    }
}
