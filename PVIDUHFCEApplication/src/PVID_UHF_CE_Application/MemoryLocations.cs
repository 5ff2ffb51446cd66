/*
 * Enumerates tag memory banks, plus the tag fields that MobileConfiguration maps from TagMetaData
 * Type names.
 */
namespace PVID_UHF_CE_Application
{
    public enum MemoryLocations { None=-1,RM=0,UM=1,EPC=2}

    public enum TagVariables { None=-1,PVName=0,PVDate=1,PVCountry=2,PVUSN=3,ModelNo=4,PeakWatt=5,Im=6,Vm=7,FF=8,SCName=9,SCDate=10
                                ,SCCountry=11,Isc=12,Voc=13,IECDate=14,IECName=15,iPoints=16,vPoints=17}
}
