/// <summary>
/// Every searchable part object name, exactly as in the models (side markers included), one
/// array per system. The ear is not searchable. Only the array for the current gender is
/// searched of the two urogenital ones.
/// </summary>
public class SearchData
{
    /// <summary>
    /// Twenty-seven names: three midline bones once, and twelve paired bones twice with " L" or "
    /// R".
    /// </summary>
    public string[] bonenames = {
        "Cranium", "Cervical vertebrae", "Sternum", "Ribs L", "Ribs R", "Clavicle L", "Clavicle R",
        "Humerus L", "Humerus R", "Ulna L", "Ulna R", "Radius L", "Radius R", "Carpals L",
        "Carpals R", "Metacarpals L", "Metacarpals R", "Hip bone L", "Hip bone R", "Femur L",
        "Femur R", "Tibia L", "Tibia R", "Fibula L", "Fibula R", "Tarsals L", "Tarsals R"
    };

    /// <summary>
    /// Twenty-five names: every muscle in pairs except Frontalis.
    /// </summary>
    public string[] musclenames = {
        "Rectus abdominis L", "Rectus abdominis R", "Latissimus dorsi L", "Latissimus dorsi R",
        "Frontalis", "Masseter L", "Masseter R", "Iliopsoas L", "Iliopsoas R",
        "Quadriceps femoris L", "Quadriceps femoris R", "Gastrocnemius L", "Gastrocnemius R",
        "Trapezius L", "Trapezius R", "Deltoid L", "Deltoid R", "Biceps brachii L",
        "Biceps brachii R", "Brachioradialis L", "Brachioradialis R", "Sternocleidomastoid L",
        "Sternocleidomastoid R", "Pectoralis major L", "Pectoralis major R"
    };

    /// <summary>
    /// Sixteen names, mixing paired vessels with single ones such as the heart chambers, which
    /// carry no marker.
    /// </summary>
    public string[] circunames = {
        "Common carotid artery L", "Common carotid artery R", "Femoral artery L",
        "Femoral artery R", "Great saphenous vein L", "Great saphenous vein R", "Aortic arch",
        "Thoracic aorta", "Superior vena cava", "Brachial artery L", "Brachial artery R",
        "Radial artery L", "Radial artery R", "Right atrium", "Right ventricle",
        "Left ventricle"
    };

    /// <summary>
    /// Only the parotid glands come in a pair here.
    /// </summary>
    public string[] digestnames = {
        "Esophagus", "Stomach", "Small intestine", "Tongue", "Parotid gland L",
        "Parotid gland R", "Liver lobe", "Pancreas"
    };

    /// <summary>
    /// The nervous quiz's hide list names the femoral and sciatic entries exactly as written here,
    /// side marker included.
    /// </summary>
    public string[] nervnames = {
        "Median nerve L", "Median nerve R", "Femoral nerve L", "Femoral nerve R",
        "Sciatic nerve L", "Sciatic nerve R", "Brain", "Cerebellum", "Spinal cord"
    };

    /// <summary>
    /// Nine names; lungs, main bronchi and thyroid lobes each appear twice.
    /// </summary>
    public string[] respnames = {
        "Lung L", "Lung R", "Larynx", "Epiglottis", "Trachea", "Main bronchus L",
        "Main bronchus R", "Thyroid lobe L", "Thyroid lobe R"
    };

    /// <summary>
    /// Kidneys and ureters appear in both urogenital lists, so they are found whichever gender is
    /// set.
    /// </summary>
    public string[] murognames = {
        "Corpus cavernosum", "Glans penis", "Prostate", "Seminal vesicle L", "Seminal vesicle R",
        "Testis L", "Testis R", "Kidney L", "Kidney R", "Ureter L", "Ureter R"
    };

    /// <summary>
    /// Thirteen names; the only list here with the mammary glands.
    /// </summary>
    public string[] furognames = {
        "Labium majus L", "Labium majus R", "Clitoris", "Uterus", "Ovary L", "Ovary R", "Vagina",
        "Kidney L", "Kidney R", "Ureter L", "Ureter R", "Mammary gland L", "Mammary gland R"
    };
}
