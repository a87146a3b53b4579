/// <summary>
/// Names and English descriptions of the bones in the skeleton model. names[i] is described by
/// details[i]; names carry no side marker.
/// </summary>
public class BoneData
{
    /// <summary>
    /// Fifteen bones, without side marker, while SearchData lists paired bones as "Femur L" and
    /// "Femur R". Matching an object name here means dropping the " L" or " R". QuizData's skeletal
    /// question names use this unmarked form.
    /// </summary>
    public string[] names = {
        "Cranium",
        "Cervical vertebrae",
        "Sternum",
        "Ribs",
        "Clavicle",
        "Humerus",
        "Ulna",
        "Radius",
        "Carpals",
        "Metacarpals",
        "Hip bone",
        "Femur",
        "Tibia",
        "Fibula",
        "Tarsals"
    };

    /// <summary>
    /// Must keep the same length and order as names: a new bone needs its name and description
    /// added at the same index.
    /// </summary>
    public string[] details = {
        "The cranium is the part of the skull that encloses and protects the brain.",
        "The seven cervical vertebrae form the neck and carry the head.",
        "The sternum is the flat breastbone at the front of the chest.",
        "The ribs curve around the chest and protect the heart and lungs.",
        "The clavicle, or collarbone, links the arm to the trunk.",
        "The humerus is the long bone of the upper arm.",
        "The ulna is the forearm bone on the side of the little finger.",
        "The radius is the forearm bone on the side of the thumb. It turns around the ulna.",
        "The eight carpals are the small bones of the wrist.",
        "The five metacarpals form the palm of the hand.",
        "The hip bone joins the spine to the leg and forms the pelvis.",
        "The femur, or thigh bone, is the longest bone of the body.",
        "The tibia, or shinbone, carries the weight of the body to the foot.",
        "The fibula is the thin bone on the outer side of the lower leg.",
        "The seven tarsals form the ankle and the back of the foot."
    };
}
