/// <summary>
/// Names and English descriptions of the muscles in the muscle models. names[i] is described by
/// details[i]; names carry no side marker.
/// </summary>
public class MuscleData
{
    /// <summary>
    /// Thirteen muscles without side marker. SearchData lists most of them twice, as "Deltoid L"
    /// and "Deltoid R", but Frontalis only once.
    /// </summary>
    public string[] names = {
        "Rectus abdominis",
        "Latissimus dorsi",
        "Frontalis",
        "Masseter",
        "Iliopsoas",
        "Quadriceps femoris",
        "Gastrocnemius",
        "Trapezius",
        "Deltoid",
        "Biceps brachii",
        "Brachioradialis",
        "Sternocleidomastoid",
        "Pectoralis major"
    };

    /// <summary>
    /// Same length and order as names: the entry at index i describes names[i], so both change
    /// together.
    /// </summary>
    public string[] details = {
        "The rectus abdominis bends the trunk forward. It forms the six-pack.",
        "The latissimus dorsi is the broad muscle of the back. It pulls the arm down and back.",
        "The frontalis raises the eyebrows and wrinkles the forehead.",
        "The masseter closes the jaw for chewing.",
        "The iliopsoas bends the hip and lifts the thigh.",
        "The quadriceps femoris straightens the knee.",
        "The gastrocnemius is the calf muscle. It lifts the heel.",
        "The trapezius moves the shoulder blade and holds up the shoulders.",
        "The deltoid covers the shoulder and raises the arm.",
        "The biceps brachii bends the elbow and turns the palm up.",
        "The brachioradialis bends the elbow.",
        "The sternocleidomastoid turns and bends the head.",
        "The pectoralis major is the large chest muscle. It pulls the arm across the body."
    };
}
