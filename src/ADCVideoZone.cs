/// <summary>
/// Pairs a zone id string with a video zone type, both set at construction.
/// </summary>
public class ADCVideoZone 
{
	public ADCVideoZoneType zoneType;
	public string zoneId=string.Empty;
	public ADCVideoZone(string newZoneId,ADCVideoZoneType newVideoZoneType){
		zoneId=newZoneId;
		zoneType=newVideoZoneType;
	}
}
