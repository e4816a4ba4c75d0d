using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;

/// <summary>
/// File này chứa data của SE -> Nên cần update bên server khi thêm SE
/// </summary>

[CreateAssetMenu(fileName = "SE Data", menuName = "SkyForce/SE Data")]
public class ListSEData : SerializedScriptableObject
{
    //Do list dataSE mang tính chất public, nếu mốt có thay đổi thì sẽ bao quát toàn bộ
    public List<SEData> listSEData;

    public InfoUpgrade infoUpgrade;
    public List<InfoEvolve> infoEvolve;
}

[System.Serializable]
public class SEData
{
    //Name SE
    public string name;
    
    //Số lượng Coupon tối đa có thể nhận từ gói starter
    public int maxCoupon;

    //Chỉ số tấn công cho cấp độ đầu của SE
    public int atkStart;

    //Cấp độ nâng cấp cho SE
    public int atkUP;

    //Số lượng Diamond có thể phá khóa (SE Gacha dùng)
    public int diamondUnlock;

    //Điều kiện phá khóa SE (SE Gacha dùng)
    public string ConditionUnlock;

    //Rare của SE
    public SkyForce.TypeRare typeRare;

    //Random theo loại kim loại của SE hay một dạng khác
    public TypeTitleInfo typeInfoFragmentShip;
}
