/// <summary>
/// Quiz regions for the four quiz systems. The four arrays of a system run in step, one entry per
/// region: the region's display name; the groups of that system whose parts stay visible
/// (comma-separated); extra part objects to hide, or "NONE"; and the question names (part names
/// without side marker) asked in order.
/// </summary>
public class QuizData
{
    public string[] skeletalName = { "Upper body", "Lower body" };
    public string[] skeletalData = { "skull,spine,thorax,upper limb,hand", "pelvis,lower limb,foot" };
    public string[] skeletalHideObj = { "NONE", "NONE" };
    public string[] skeletalNameList = { "Cranium,Sternum,Humerus,Radius", "Hip bone,Femur,Tibia,Tarsals" };

    public string[] muscularName = { "Chest and arm", "Trunk and leg" };
    public string[] muscularData = { "thorax,shoulder girdle,upper limb", "abdomen,hip,leg" };
    public string[] muscularHideObj = { "NONE", "NONE" };
    public string[] muscularNameList = { "Pectoralis major,Deltoid,Trapezius,Biceps brachii", "Rectus abdominis,Iliopsoas,Quadriceps femoris,Gastrocnemius" };

    public string[] CirculatoryName = { "Heart", "Limbs" };
    public string[] CirculatoryData = { "heart", "c. upper limb,c. lower limb" };
    public string[] CirculatoryHideObj = { "NONE", "NONE" };
    public string[] CirculatoryNameList = { "Right atrium,Right ventricle,Left ventricle", "Brachial artery,Radial artery,Femoral artery,Great saphenous vein" };

    public string[] NervousName = { "Brain and arm", "Limbs" };
    public string[] NervousData = { "central,peripheral", "peripheral" };
    public string[] NervousHideObj = { "Femoral nerve L,Femoral nerve R,Sciatic nerve L,Sciatic nerve R", "NONE" };
    public string[] NervousNameList = { "Brain,Cerebellum,Spinal cord,Median nerve", "Median nerve,Femoral nerve,Sciatic nerve" };
}
