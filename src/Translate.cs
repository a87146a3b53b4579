/*
 * Looks up translations in three fixed tables that are never changed after construction, so one
 * instance can serve any number of calls. TranslateName works from a scene object: it climbs the
 * object's parents until one carries a known system name, picks that system's table, strips the
 * side marker from the object's name and asks Lookup for the row. It then copies the name and text
 * columns for the language. TranslateQuizName skips the climb and the stripping, picks the table
 * from a quiz system number and returns only the name column. Lookup is shared by both and matches
 * English names without regard to case.
 */
using UnityEngine;

/// <summary>
/// Translates part names and descriptions into French, Spanish and German (lang 1, 2, 3). Each
/// table row is: English name, French name, French text, Spanish name, Spanish text, German
/// name, German text. The English names are those of BoneData, MuscleData and OrganData.
/// </summary>
public class Translate
{
    /// <summary>
    /// Lookup matches rows only on column 0. The other columns must stay in pairs of name then
    /// text, because the language number picks columns lang * 2 - 1 and lang * 2.
    /// </summary>
    string[,] bones = {
        { "Cranium", "Boîte crânienne", "La boîte crânienne est la partie du crâne qui entoure et protège le cerveau.", "Neurocráneo", "El neurocráneo es la parte del cráneo que rodea y protege el cerebro.", "Hirnschädel", "Der Hirnschädel ist der Teil des Schädels, der das Gehirn umschließt und schützt." },
        { "Cervical vertebrae", "Vertèbres cervicales", "Les sept vertèbres cervicales forment le cou et portent la tête.", "Vértebras cervicales", "Las siete vértebras cervicales forman el cuello y sostienen la cabeza.", "Halswirbel", "Die sieben Halswirbel bilden den Hals und tragen den Kopf." },
        { "Sternum", "Sternum", "Le sternum est l'os plat à l'avant de la poitrine.", "Esternón", "El esternón es el hueso plano de la parte delantera del pecho.", "Brustbein", "Das Brustbein ist der flache Knochen vorne an der Brust." },
        { "Ribs", "Côtes", "Les côtes entourent la poitrine et protègent le cœur et les poumons.", "Costillas", "Las costillas rodean el pecho y protegen el corazón y los pulmones.", "Rippen", "Die Rippen umgeben den Brustkorb und schützen Herz und Lunge." },
        { "Clavicle", "Clavicule", "La clavicule relie le bras au tronc.", "Clavícula", "La clavícula une el brazo al tronco.", "Schlüsselbein", "Das Schlüsselbein verbindet den Arm mit dem Rumpf." },
        { "Humerus", "Humérus", "L'humérus est l'os long du bras.", "Húmero", "El húmero es el hueso largo del brazo.", "Oberarmknochen", "Der Oberarmknochen ist der lange Knochen des Oberarms." },
        { "Ulna", "Ulna", "L'ulna (cubitus) est l'os de l'avant-bras du côté du petit doigt.", "Cúbito", "El cúbito es el hueso del antebrazo del lado del meñique.", "Elle", "Die Elle ist der Unterarmknochen auf der Seite des kleinen Fingers." },
        { "Radius", "Radius", "Le radius est l'os de l'avant-bras du côté du pouce.", "Radio", "El radio es el hueso del antebrazo del lado del pulgar.", "Speiche", "Die Speiche ist der Unterarmknochen auf der Seite des Daumens." },
        { "Carpals", "Os du carpe", "Les huit os du carpe forment le poignet.", "Huesos del carpo", "Los ocho huesos del carpo forman la muñeca.", "Handwurzelknochen", "Die acht Handwurzelknochen bilden das Handgelenk." },
        { "Metacarpals", "Métacarpiens", "Les cinq métacarpiens forment la paume de la main.", "Metacarpianos", "Los cinco metacarpianos forman la palma de la mano.", "Mittelhandknochen", "Die fünf Mittelhandknochen bilden die Handfläche." },
        { "Hip bone", "Os coxal", "L'os coxal relie la colonne à la jambe et forme le bassin.", "Hueso coxal", "El hueso coxal une la columna con la pierna y forma la pelvis.", "Hüftbein", "Das Hüftbein verbindet die Wirbelsäule mit dem Bein und bildet das Becken." },
        { "Femur", "Fémur", "Le fémur est l'os de la cuisse, le plus long du corps.", "Fémur", "El fémur es el hueso del muslo, el más largo del cuerpo.", "Oberschenkelknochen", "Der Oberschenkelknochen ist der längste Knochen des Körpers." },
        { "Tibia", "Tibia", "Le tibia porte le poids du corps jusqu'au pied.", "Tibia", "La tibia lleva el peso del cuerpo hasta el pie.", "Schienbein", "Das Schienbein trägt das Gewicht des Körpers zum Fuß." },
        { "Fibula", "Fibula", "La fibula (péroné) est l'os fin du côté externe de la jambe.", "Peroné", "El peroné es el hueso delgado del lado externo de la pierna.", "Wadenbein", "Das Wadenbein ist der dünne Knochen an der Außenseite des Unterschenkels." },
        { "Tarsals", "Os du tarse", "Les sept os du tarse forment la cheville et l'arrière du pied.", "Huesos del tarso", "Los siete huesos del tarso forman el tobillo y la parte posterior del pie.", "Fußwurzelknochen", "Die sieben Fußwurzelknochen bilden das Sprunggelenk und den hinteren Fuß." }
    };

    /// <summary>
    /// Serves both parts found under a Muscular ancestor and quiz system 1, so a row here must
    /// match the part's stripped name and the quiz name alike.
    /// </summary>
    string[,] muscles = {
        { "Rectus abdominis", "Grand droit de l'abdomen", "Il fléchit le tronc vers l'avant.", "Recto del abdomen", "Flexiona el tronco hacia delante.", "Gerader Bauchmuskel", "Er beugt den Rumpf nach vorn." },
        { "Latissimus dorsi", "Grand dorsal", "Ce grand muscle du dos tire le bras vers le bas et l'arrière.", "Dorsal ancho", "Este gran músculo de la espalda tira del brazo hacia abajo y atrás.", "Breiter Rückenmuskel", "Er zieht den Arm nach unten und hinten." },
        { "Frontalis", "Muscle frontal", "Il lève les sourcils et plisse le front.", "Músculo frontal", "Levanta las cejas y arruga la frente.", "Stirnmuskel", "Er hebt die Augenbrauen und runzelt die Stirn." },
        { "Masseter", "Masséter", "Il ferme la mâchoire pour mâcher.", "Masetero", "Cierra la mandíbula para masticar.", "Kaumuskel", "Er schließt den Kiefer beim Kauen." },
        { "Iliopsoas", "Ilio-psoas", "Il fléchit la hanche et lève la cuisse.", "Iliopsoas", "Flexiona la cadera y levanta el muslo.", "Lenden-Darmbein-Muskel", "Er beugt die Hüfte und hebt den Oberschenkel." },
        { "Quadriceps femoris", "Quadriceps fémoral", "Il étend le genou.", "Cuádriceps femoral", "Extiende la rodilla.", "Vierköpfiger Oberschenkelmuskel", "Er streckt das Knie." },
        { "Gastrocnemius", "Gastrocnémien", "Ce muscle du mollet soulève le talon.", "Gastrocnemio", "Este músculo de la pantorrilla levanta el talón.", "Zwillingswadenmuskel", "Dieser Wadenmuskel hebt die Ferse." },
        { "Trapezius", "Trapèze", "Il bouge l'omoplate et soutient les épaules.", "Trapecio", "Mueve la escápula y sostiene los hombros.", "Trapezmuskel", "Er bewegt das Schulterblatt und hält die Schultern." },
        { "Deltoid", "Deltoïde", "Il couvre l'épaule et lève le bras.", "Deltoides", "Cubre el hombro y levanta el brazo.", "Deltamuskel", "Er bedeckt die Schulter und hebt den Arm." },
        { "Biceps brachii", "Biceps brachial", "Il fléchit le coude et tourne la paume vers le haut.", "Bíceps braquial", "Flexiona el codo y gira la palma hacia arriba.", "Zweiköpfiger Armmuskel", "Er beugt den Ellbogen und dreht die Handfläche nach oben." },
        { "Brachioradialis", "Brachio-radial", "Il fléchit le coude.", "Braquiorradial", "Flexiona el codo.", "Oberarm-Speichen-Muskel", "Er beugt den Ellbogen." },
        { "Sternocleidomastoid", "Sterno-cléido-mastoïdien", "Il tourne et incline la tête.", "Esternocleidomastoideo", "Gira e inclina la cabeza.", "Kopfwender", "Er dreht und neigt den Kopf." },
        { "Pectoralis major", "Grand pectoral", "Ce grand muscle de la poitrine tire le bras devant le corps.", "Pectoral mayor", "Este gran músculo del pecho lleva el brazo por delante del cuerpo.", "Großer Brustmuskel", "Er zieht den Arm vor den Körper." }
    };

    /// <summary>
    /// One table serves every organ system the walk in TranslateName recognises and quiz systems 2
    /// and 3. English names must therefore be distinct across those systems, because Lookup returns
    /// the first matching row.
    /// </summary>
    string[,] organs = {
        { "Common carotid artery", "Artère carotide commune", "Elle conduit le sang par le cou vers la tête.", "Arteria carótida común", "Lleva la sangre por el cuello hacia la cabeza.", "Gemeinsame Halsschlagader", "Sie führt Blut durch den Hals zum Kopf." },
        { "Aortic arch", "Crosse de l'aorte", "Elle sort du cœur et envoie des branches vers la tête et les bras.", "Arco aórtico", "Sale del corazón y da ramas a la cabeza y los brazos.", "Aortenbogen", "Er verlässt das Herz und gibt Äste zu Kopf und Armen ab." },
        { "Thoracic aorta", "Aorte thoracique", "Elle conduit le sang vers le bas à travers la poitrine.", "Aorta torácica", "Lleva la sangre hacia abajo a través del tórax.", "Brustaorta", "Sie führt das Blut durch den Brustkorb nach unten." },
        { "Superior vena cava", "Veine cave supérieure", "Elle ramène au cœur le sang du haut du corps.", "Vena cava superior", "Devuelve al corazón la sangre de la parte superior del cuerpo.", "Obere Hohlvene", "Sie bringt das Blut des Oberkörpers zum Herzen zurück." },
        { "Brachial artery", "Artère brachiale", "C'est l'artère principale du bras.", "Arteria braquial", "Es la arteria principal del brazo.", "Armschlagader", "Sie ist die Hauptschlagader des Oberarms." },
        { "Radial artery", "Artère radiale", "Elle longe l'avant-bras ; on sent son pouls au poignet.", "Arteria radial", "Recorre el antebrazo; su pulso se toma en la muñeca.", "Speichenschlagader", "Sie verläuft am Unterarm; ihr Puls ist am Handgelenk zu fühlen." },
        { "Femoral artery", "Artère fémorale", "C'est l'artère principale de la cuisse.", "Arteria femoral", "Es la arteria principal del muslo.", "Oberschenkelarterie", "Sie ist die Hauptschlagader des Oberschenkels." },
        { "Great saphenous vein", "Grande veine saphène", "C'est la longue veine du côté interne de la jambe.", "Vena safena mayor", "Es la vena larga de la cara interna de la pierna.", "Große Rosenvene", "Sie ist die lange Vene an der Innenseite des Beins." },
        { "Right atrium", "Oreillette droite", "Elle reçoit le sang qui revient du corps.", "Aurícula derecha", "Recibe la sangre que vuelve del cuerpo.", "Rechter Vorhof", "Er nimmt das Blut aus dem Körper auf." },
        { "Right ventricle", "Ventricule droit", "Il pompe le sang vers les poumons.", "Ventrículo derecho", "Bombea la sangre hacia los pulmones.", "Rechte Herzkammer", "Sie pumpt das Blut in die Lunge." },
        { "Left ventricle", "Ventricule gauche", "Il pompe le sang vers tout le corps.", "Ventrículo izquierdo", "Bombea la sangre a todo el cuerpo.", "Linke Herzkammer", "Sie pumpt das Blut in den ganzen Körper." },
        { "Tongue", "Langue", "Elle déplace les aliments dans la bouche et perçoit le goût.", "Lengua", "Mueve los alimentos en la boca y percibe el sabor.", "Zunge", "Sie bewegt die Nahrung im Mund und schmeckt." },
        { "Parotid gland", "Glande parotide", "C'est la plus grande glande salivaire, devant l'oreille.", "Glándula parótida", "Es la mayor glándula salival, delante de la oreja.", "Ohrspeicheldrüse", "Die größte Speicheldrüse liegt vor dem Ohr." },
        { "Esophagus", "Œsophage", "Il conduit les aliments de la gorge à l'estomac.", "Esófago", "Lleva los alimentos de la garganta al estómago.", "Speiseröhre", "Sie leitet die Nahrung vom Rachen in den Magen." },
        { "Stomach", "Estomac", "Il stocke les aliments et commence à les digérer avec de l'acide.", "Estómago", "Almacena los alimentos y empieza a digerirlos con ácido.", "Magen", "Er speichert die Nahrung und beginnt sie mit Säure zu verdauen." },
        { "Small intestine", "Intestin grêle", "Il digère les aliments et absorbe leurs nutriments.", "Intestino delgado", "Digiere los alimentos y absorbe sus nutrientes.", "Dünndarm", "Er verdaut die Nahrung und nimmt ihre Nährstoffe auf." },
        { "Liver lobe", "Lobe du foie", "Ce lobe fait partie du foie, qui produit la bile et nettoie le sang.", "Lóbulo hepático", "Este lóbulo forma parte del hígado, que produce bilis y limpia la sangre.", "Leberlappen", "Dieser Lappen gehört zur Leber, die Galle bildet und das Blut reinigt." },
        { "Pancreas", "Pancréas", "Il produit des sucs digestifs et l'insuline.", "Páncreas", "Produce jugos digestivos e insulina.", "Bauchspeicheldrüse", "Sie bildet Verdauungssäfte und das Hormon Insulin." },
        { "Brain", "Cerveau", "Il dirige la pensée, les sensations et les mouvements.", "Cerebro", "Controla el pensamiento, las sensaciones y el movimiento.", "Gehirn", "Es steuert Denken, Fühlen und Bewegung." },
        { "Cerebellum", "Cervelet", "Il coordonne les mouvements et l'équilibre.", "Cerebelo", "Coordina el movimiento y el equilibrio.", "Kleinhirn", "Es koordiniert Bewegung und Gleichgewicht." },
        { "Spinal cord", "Moelle épinière", "Elle transmet les signaux entre le cerveau et le corps.", "Médula espinal", "Transmite las señales entre el cerebro y el cuerpo.", "Rückenmark", "Es leitet Signale zwischen Gehirn und Körper." },
        { "Median nerve", "Nerf médian", "Il innerve l'avant-bras et le côté du pouce de la main.", "Nervio mediano", "Inerva el antebrazo y el lado del pulgar de la mano.", "Mittelnerv", "Er versorgt den Unterarm und die Daumenseite der Hand." },
        { "Femoral nerve", "Nerf fémoral", "Il commande les muscles de l'avant de la cuisse.", "Nervio femoral", "Mueve los músculos de la parte delantera del muslo.", "Oberschenkelnerv", "Er steuert die Muskeln vorne am Oberschenkel." },
        { "Sciatic nerve", "Nerf sciatique", "Le plus gros nerf du corps descend à l'arrière de la jambe.", "Nervio ciático", "El nervio más grande del cuerpo baja por la parte posterior de la pierna.", "Ischiasnerv", "Der größte Nerv des Körpers verläuft an der Rückseite des Beins." },
        { "Lung", "Poumon", "Il fait passer l'oxygène dans le sang et rejette le gaz carbonique.", "Pulmón", "Lleva oxígeno a la sangre y elimina el dióxido de carbono.", "Lunge", "Sie nimmt Sauerstoff ins Blut auf und gibt Kohlendioxid ab." },
        { "Larynx", "Larynx", "Il contient les cordes vocales.", "Laringe", "Contiene las cuerdas vocales.", "Kehlkopf", "Er enthält die Stimmbänder." },
        { "Epiglottis", "Épiglotte", "Elle ferme les voies respiratoires quand on avale.", "Epiglotis", "Cierra la vía respiratoria al tragar.", "Kehldeckel", "Er verschließt die Atemwege beim Schlucken." },
        { "Trachea", "Trachée", "Elle conduit l'air vers les poumons.", "Tráquea", "Lleva el aire a los pulmones.", "Luftröhre", "Sie leitet die Luft zur Lunge." },
        { "Main bronchus", "Bronche principale", "Elle conduit l'air de la trachée vers un poumon.", "Bronquio principal", "Lleva el aire de la tráquea a un pulmón.", "Hauptbronchus", "Er leitet die Luft von der Luftröhre in einen Lungenflügel." },
        { "Thyroid lobe", "Lobe thyroïdien", "La thyroïde produit des hormones qui règlent l'énergie du corps.", "Lóbulo tiroideo", "El tiroides produce hormonas que regulan la energía del cuerpo.", "Schilddrüsenlappen", "Die Schilddrüse bildet Hormone, die den Energieverbrauch steuern." },
        { "Kidney", "Rein", "Il filtre le sang et produit l'urine.", "Riñón", "Filtra la sangre y produce la orina.", "Niere", "Sie filtert das Blut und bildet Urin." },
        { "Ureter", "Uretère", "Il conduit l'urine du rein à la vessie.", "Uréter", "Lleva la orina del riñón a la vejiga.", "Harnleiter", "Er leitet den Urin von der Niere zur Blase." },
        { "Corpus cavernosum", "Corps caverneux", "Ce tissu spongieux se remplit de sang lors de l'érection.", "Cuerpo cavernoso", "Este tejido esponjoso se llena de sangre en la erección.", "Schwellkörper", "Dieses schwammige Gewebe füllt sich bei der Erektion mit Blut." },
        { "Glans penis", "Gland du pénis", "C'est l'extrémité sensible du pénis.", "Glande del pene", "Es la punta sensible del pene.", "Eichel", "Sie ist die empfindliche Spitze des Penis." },
        { "Prostate", "Prostate", "Elle ajoute du liquide au sperme.", "Próstata", "Añade líquido al semen.", "Prostata", "Sie gibt Flüssigkeit zum Samen." },
        { "Seminal vesicle", "Vésicule séminale", "Elle produit la plus grande partie du liquide séminal.", "Vesícula seminal", "Produce la mayor parte del líquido seminal.", "Samenbläschen", "Es bildet den größten Teil der Samenflüssigkeit." },
        { "Testis", "Testicule", "Il produit les spermatozoïdes et la testostérone.", "Testículo", "Produce los espermatozoides y la testosterona.", "Hoden", "Er bildet Samenzellen und Testosteron." },
        { "Labium majus", "Grande lèvre", "Les grandes lèvres sont les replis externes de la vulve.", "Labio mayor", "Los labios mayores son los pliegues externos de la vulva.", "Große Schamlippe", "Die großen Schamlippen sind die äußeren Falten der Vulva." },
        { "Clitoris", "Clitoris", "C'est un petit organe très sensible de la vulve.", "Clítoris", "Es un pequeño órgano muy sensible de la vulva.", "Klitoris", "Sie ist ein kleines, sehr empfindliches Organ der Vulva." },
        { "Uterus", "Utérus", "Il abrite et nourrit le bébé pendant la grossesse.", "Útero", "Aloja y alimenta al bebé durante el embarazo.", "Gebärmutter", "Sie beherbergt und ernährt das Kind in der Schwangerschaft." },
        { "Ovary", "Ovaire", "Il produit les ovules et des hormones féminines.", "Ovario", "Produce óvulos y hormonas femeninas.", "Eierstock", "Er bildet Eizellen und weibliche Hormone." },
        { "Vagina", "Vagin", "Il relie l'utérus à l'extérieur du corps.", "Vagina", "Une el útero con el exterior del cuerpo.", "Scheide", "Sie verbindet die Gebärmutter mit der Außenseite des Körpers." },
        { "Mammary gland", "Glande mammaire", "Elle produit le lait après l'accouchement.", "Glándula mamaria", "Produce leche después del parto.", "Milchdrüse", "Sie bildet nach der Geburt Milch." },
        { "Auricle", "Pavillon de l'oreille", "Cette partie externe de l'oreille capte les sons.", "Pabellón auricular", "Es la parte externa de la oreja y recoge el sonido.", "Ohrmuschel", "Der äußere Teil des Ohrs fängt den Schall auf." },
        { "Eardrum", "Tympan", "Il vibre quand les ondes sonores l'atteignent.", "Tímpano", "Vibra cuando le llegan las ondas sonoras.", "Trommelfell", "Es schwingt, wenn Schallwellen es erreichen." },
        { "Ossicles", "Osselets", "Les trois osselets transmettent les vibrations du tympan à l'oreille interne.", "Huesecillos", "Los tres huesecillos pasan las vibraciones del tímpano al oído interno.", "Gehörknöchelchen", "Die drei Gehörknöchelchen leiten die Schwingungen des Trommelfells zum Innenohr." },
        { "Cochlea", "Cochlée", "Elle transforme le son en signaux nerveux.", "Cóclea", "Convierte el sonido en señales nerviosas.", "Hörschnecke", "Sie wandelt Schall in Nervensignale um." }
    };

    /// <summary>
    /// Returns { name, text } of a part in lang 1 French, 2 Spanish or 3 German. The table is
    /// chosen by the part's system, found by walking up its parents as AppRoot.DisplayInfo does;
    /// the side marker is stripped as AppRoot.getRealString does. An unknown part or language
    /// gives { part.name, "information is not available!" }.
    /// </summary>
    public string[] TranslateName(GameObject part, int lang)
    {
        // The fallback is built anew on each call, so the caller may change the returned array.
        // Its first entry keeps the full part name with its side marker, because the stripping
        // below works on a local copy.
        string[] result = { part.name, "information is not available!" };
        // Rows have columns only up to 6, so lang 4 would ask for columns 7 and 8. Lang 0,
        // negatives and anything above 3 return the fallback before any table work.
        if (lang < 1 || lang > 3)
        {
            return result;
        }

        // Stays null when no ancestor carries a system name, which sends the call to the fallback.
        string[,] table = null;
        // preobj is the object whose parent is tested next. The walk starts at the part's parent,
        // so the part's own name is never taken as a system name.
        GameObject preobj = part, curobj;
        while (true)
        {
            // An object with no parent ends the walk with no table, which bounds the loop by the
            // depth of the hierarchy.
            if (preobj.transform.parent == null)
            {
                break;
            }

            curobj = preobj.transform.parent.gameObject;
            string sysname = curobj.name;
            // The nearest ancestor with a system name wins, and the names are compared exactly:
            // "skeletal" or "Ear" would not match.
            if (sysname == "Skeletal")
            {
                table = bones;
                break;
            }
            else if (sysname == "Muscular")
            {
                table = muscles;
                break;
            }
            else if (sysname == "Circulatory" || sysname == "Digestive" || sysname == "Nervous" ||
                     sysname == "Respiratory" || sysname == "Urogenital" || sysname == "ear")
            {
                // All of these systems share one table, so which of the names matched makes no
                // difference to the lookup.
                table = organs;
                break;
            }
            // No system name at this level, so the walk steps up one parent and tests again.
            preobj = curobj;
        }
        // Also reached for a part at the top of the hierarchy or one whose ancestors all have
        // other names.
        if (table == null)
        {
            return result;
        }

        // Side marker, as getRealString: a last 'L' or 'R' drops two characters, a last space one.
        string name = part.name;
        // The part's name must not be empty, as its last character is read at Length - 1.
        char ch = name[name.Length - 1];
        // Only the final character is tested, and case matters: "Femur L" becomes "Femur" and
        // "Kidney R" becomes "Kidney". "Femur l" is left whole, so the lookup compares "femur l"
        // and finds no row.
        if (ch == 'L' || ch == 'R')
        {
            // The character before the letter is dropped whatever it is, so "FemurL" becomes
            // "Femu" and misses its row. A name ending in L or R needs at least two characters for
            // this Substring.
            name = name.Substring(0, name.Length - 2);
        }
        else if (ch == ' ')
        {
            // Only one trailing space is removed: "Tibia " finds its row, but "Tibia  " keeps a
            // space and does not.
            name = name.Substring(0, name.Length - 1);
        }

        // A result of -1 leaves the fallback untouched, so an unlisted part under a known system
        // still shows its unstripped name and the not-available text.
        int row = Lookup(table, name);
        if (row >= 0)
        {
            // Name column for the language: lang 1 reads column 1, lang 2 column 3 and lang 3
            // column 5.
            result[0] = table[row, lang * 2 - 1];
            // The text column sits just after the name: 2, 4 or 6. Both entries are replaced
            // together or not at all.
            result[1] = table[row, lang * 2];
        }
        return result;
    }

    /// <summary>
    /// Translates a quiz question name. quizSystemID follows the quiz page: 0 skeletal, 1
    /// muscular, 2 circulatory, 3 nervous. An unknown name or language gives the name back.
    /// </summary>
    public string TranslateQuizName(string name, int quizSystemID, int lang)
    {
        // Uses the same language range as TranslateName; outside it the quiz name comes back
        // unchanged.
        if (lang < 1 || lang > 3)
        {
            return name;
        }

        string[,] table;
        // The system is given as a number rather than found from a hierarchy, and no side marker
        // is stripped, so the name must match column 0 exactly apart from case.
        if (quizSystemID == 0)
        {
            table = bones;
        }
        else if (quizSystemID == 1)
        {
            table = muscles;
        }
        else if (quizSystemID == 2 || quizSystemID == 3)
        {
            // Nerves are rows of the organ table, so nervous questions (3) read it just as
            // circulatory ones (2) do.
            table = organs;
        }
        else
        {
            // Any other system number, negatives included, leaves the name untranslated.
            return name;
        }

        // -1 also covers a name that has a row only in another table, because each system searches
        // its own table alone.
        int row = Lookup(table, name);
        if (row < 0)
        {
            return name;
        }
        // Only the name column is returned. For example, "Femur" with lang 2 reads column 3 of the
        // bones row and gives "Fémur".
        return table[row, lang * 2 - 1];
    }

    /// <summary>
    /// Row of the English name in the table, compared without case, or -1.
    /// </summary>
    private int Lookup(string[,] table, string name)
    {
        // The search name is lowered once, outside the loop, while each row's English name is
        // lowered at every comparison, so "FEMUR" and "femur" both find the Femur row. ToLower
        // follows the current culture.
        string lowname = name.ToLower();
        int i;
        // A linear scan over the rows (dimension 0). The first matching row wins, so a repeated
        // English name further down is never reached.
        for (i = 0; i < table.GetLength(0); i++)
        {
            if (table[i, 0].ToLower() == lowname)
            {
                return i;
            }
        }
        // Also the result for an empty name, since no row's English name is empty.
        return -1;
    }
}
