/// <summary>
/// Interface text in four languages. Every array is indexed by the language number:
/// 0 English, 1 French, 2 Spanish, 3 German.
/// </summary>
public class LangData
{
    // Page titles
    public string[] systemnames = { "Organ systems", "Systèmes d'organes", "Sistemas de órganos", "Organsysteme" };
    /// <summary>
    /// loadsavedesnames and optionnames name this page with the word used here in each language,
    /// such as "Paramètres" or "Einstellungen". Changing a title leaves those sentences out of
    /// step.
    /// </summary>
    public string[] settingnames = { "Settings", "Paramètres", "Ajustes", "Einstellungen" };
    /// <summary>
    /// Four entries like every array here, so a missing translation would shift nothing but break
    /// indexing for that language.
    /// </summary>
    public string[] quizselectnames = { "Choose a quiz", "Choisir un quiz", "Elegir un cuestionario", "Quiz wählen" };

    // Organ systems page
    public string[] musclesysnames = { "Muscular system", "Système musculaire", "Sistema muscular", "Muskelsystem" };
    /// <summary>
    /// The six system labels, from musclesysnames to urosysnames, follow the order of the empty
    /// system objects Session builds under Anatomy. No label exists here for the skeletal system.
    /// </summary>
    public string[] cirsysnames = { "Circulatory system", "Système circulatoire", "Sistema circulatorio", "Kreislaufsystem" };
    public string[] digsysnames = { "Digestive system", "Système digestif", "Sistema digestivo", "Verdauungssystem" };
    public string[] nersysnames = { "Nervous system", "Système nerveux", "Sistema nervioso", "Nervensystem" };
    public string[] ressysnames = { "Respiratory system", "Système respiratoire", "Sistema respiratorio", "Atmungssystem" };
    public string[] urosysnames = { "Urogenital system", "Système urogénital", "Sistema urogenital", "Urogenitalsystem" };

    // Settings page
    public string[] gendernames = { "Gender", "Sexe", "Sexo", "Geschlecht" };
    /// <summary>
    /// The two gender labels; SearchData has a separate urogenital list for each gender.
    /// </summary>
    public string[] malenames = { "Male", "Homme", "Hombre", "Mann" };
    public string[] femalenames = { "Female", "Femme", "Mujer", "Frau" };
    public string[] loadsavenames = { "Save and load", "Enregistrer et charger", "Guardar y cargar", "Speichern und Laden" };
    /// <summary>
    /// loadsavedesnames names these buttons with the same words: Enregistrer and Charger, Guardar
    /// and Cargar, Speichern and Laden.
    /// </summary>
    public string[] savenames = { "Save", "Enregistrer", "Guardar", "Speichern" };
    public string[] loadnames = { "Load", "Charger", "Cargar", "Laden" };

    // Quiz page
    public string[] sysnames = { "System", "Système", "Sistema", "System" };
    public string[] regionnames = { "Region", "Région", "Región", "Region" };
    /// <summary>
    /// quizlongnames tells the user to press this button by these same words, such as "Commencer"
    /// or "Empezar".
    /// </summary>
    public string[] startnames = { "Start", "Commencer", "Empezar", "Starten" };

    // Help page
    public string[] touchnames = { "Touch controls", "Commandes tactiles", "Controles táctiles", "Touch-Steuerung" };
    /// <summary>
    /// Help lines are full sentences in each language, not labels, so they can be far longer than
    /// the titles.
    /// </summary>
    public string[] selectnames = {
        "Tap a part to select it, and tap it again to deselect it.",
        "Touchez une partie pour la sélectionner, et encore une fois pour la désélectionner.",
        "Toca una parte para seleccionarla y tócala otra vez para deseleccionarla.",
        "Tippen Sie auf ein Teil, um es auszuwählen, und erneut, um die Auswahl aufzuheben." };
    public string[] rotatenames = {
        "Drag one finger to turn the model.",
        "Faites glisser un doigt pour tourner le modèle.",
        "Desliza un dedo para girar el modelo.",
        "Ziehen Sie mit einem Finger, um das Modell zu drehen." };
    public string[] zoomnames = {
        "Pinch with two fingers to zoom in and out.",
        "Pincez avec deux doigts pour zoomer.",
        "Pellizca con dos dedos para acercar o alejar.",
        "Ziehen Sie zwei Finger zusammen oder auseinander, um zu zoomen." };
    public string[] pannames = {
        "Drag two fingers to move the model.",
        "Faites glisser deux doigts pour déplacer le modèle.",
        "Desliza dos dedos para mover el modelo.",
        "Ziehen Sie mit zwei Fingern, um das Modell zu verschieben." };
    /// <summary>
    /// Each help line from resetnames to quizdesnames starts with a button's name and a colon. The
    /// French lines put a space before the colon.
    /// </summary>
    public string[] sidenames = { "Side buttons", "Boutons latéraux", "Botones laterales", "Seitliche Tasten" };
    public string[] resetnames = {
        "Reset: show everything and go back to the start view.",
        "Réinitialiser : tout afficher et revenir à la vue de départ.",
        "Restablecer: mostrar todo y volver a la vista inicial.",
        "Zurücksetzen: alles zeigen und zur Startansicht zurückkehren." };
    /// <summary>
    /// Describes the opposite of fadenames and hidenames: the part comes back opaque.
    /// </summary>
    public string[] shownames = {
        "Show: bring the selected part back as solid.",
        "Afficher : rendre la partie sélectionnée de nouveau visible et opaque.",
        "Mostrar: volver a mostrar opaca la parte seleccionada.",
        "Zeigen: das ausgewählte Teil wieder undurchsichtig zeigen." };
    public string[] fadenames = {
        "Fade: make the selected part see-through.",
        "Estomper : rendre la partie sélectionnée transparente.",
        "Atenuar: hacer transparente la parte seleccionada.",
        "Verblassen: das ausgewählte Teil durchsichtig machen." };
    public string[] hidenames = {
        "Hide: take the selected part out of view.",
        "Masquer : cacher la partie sélectionnée.",
        "Ocultar: quitar de la vista la parte seleccionada.",
        "Verbergen: das ausgewählte Teil ausblenden." };
    /// <summary>
    /// The three-letter minimum is given in all four languages, so a different limit means changing
    /// every entry.
    /// </summary>
    public string[] searchnames = {
        "Search: find a part by typing three letters or more.",
        "Rechercher : trouvez une partie en tapant au moins trois lettres.",
        "Buscar: encuentra una parte escribiendo tres letras o más.",
        "Suchen: ein Teil finden, indem Sie mindestens drei Buchstaben eingeben." };
    /// <summary>
    /// Its prefix repeats the systemnames title in each language, for example "Sistemas de
    /// órganos".
    /// </summary>
    public string[] morenames = {
        "Organ systems: turn each system on or off.",
        "Systèmes d'organes : activez ou désactivez chaque système.",
        "Sistemas de órganos: activa o desactiva cada sistema.",
        "Organsysteme: jedes System ein- oder ausschalten." };
    /// <summary>
    /// Its prefix repeats settingnames per language: Settings, Paramètres, Ajustes, Einstellungen.
    /// </summary>
    public string[] optionnames = {
        "Settings: choose the gender, and save or load a view.",
        "Paramètres : choisissez le sexe, et enregistrez ou chargez une vue.",
        "Ajustes: elige el sexo y guarda o carga una vista.",
        "Einstellungen: das Geschlecht wählen und eine Ansicht speichern oder laden." };
    public string[] infonames = {
        "Information: read about the selected part.",
        "Information : lisez la description de la partie sélectionnée.",
        "Información: lee sobre la parte seleccionada.",
        "Information: mehr über das ausgewählte Teil lesen." };
    public string[] quizdesnames = {
        "Quiz: test what you know.",
        "Quiz : testez vos connaissances.",
        "Cuestionario: pon a prueba lo que sabes.",
        "Quiz: testen Sie Ihr Wissen." };
    /// <summary>
    /// The longest text here; it names the page and both buttons with the words used in
    /// settingnames, savenames and loadnames.
    /// </summary>
    public string[] loadsavedesnames = {
        "In Settings, choose a slot and give it a name, then press Save to keep the current view. Choose a slot and press Load to see that view again.",
        "Dans les Paramètres, choisissez un emplacement et donnez-lui un nom, puis appuyez sur Enregistrer pour garder la vue actuelle. Choisissez un emplacement et appuyez sur Charger pour revoir cette vue.",
        "En Ajustes, elige una ranura y ponle un nombre; después pulsa Guardar para conservar la vista actual. Elige una ranura y pulsa Cargar para volver a ver esa vista.",
        "Wählen Sie in den Einstellungen einen Platz und geben Sie ihm einen Namen. Drücken Sie dann Speichern, um die aktuelle Ansicht zu behalten. Wählen Sie einen Platz und drücken Sie Laden, um diese Ansicht wieder zu sehen." };
    /// <summary>
    /// The Spanish "Cuestionario" matches the prefix of the Spanish quizdesnames line.
    /// </summary>
    public string[] quiznames = { "Quiz", "Quiz", "Cuestionario", "Quiz" };
    /// <summary>
    /// Done, Next and Finish stay in English in all four languages, while Start is translated.
    /// </summary>
    public string[] quizlongnames = {
        "Choose a system and a region, then press Start. The name of a part appears at the top: tap that part and press Done. Press Next for the next question. At the end, Finish shows your score.",
        "Choisissez un système et une région, puis appuyez sur Commencer. Le nom d'une partie apparaît en haut : touchez cette partie et appuyez sur Done. Appuyez sur Next pour la question suivante. À la fin, Finish affiche votre score.",
        "Elige un sistema y una región, y pulsa Empezar. Arriba aparece el nombre de una parte: tócala y pulsa Done. Pulsa Next para la siguiente pregunta. Al final, Finish muestra tu puntuación.",
        "Wählen Sie ein System und eine Region und drücken Sie Starten. Oben erscheint der Name eines Teils: Tippen Sie auf dieses Teil und drücken Sie Done. Mit Next kommt die nächste Frage. Am Ende zeigt Finish Ihr Ergebnis." };
    public string[] groupnames = { "Groups", "Groupes", "Grupos", "Gruppen" };
    /// <summary>
    /// The entries in groupnames and groupdesnames share the same index.
    /// </summary>
    public string[] groupdesnames = {
        "When a part is selected, the name bar also shows its group and the larger group above it. Tap one of them to select the whole group.",
        "Quand une partie est sélectionnée, la barre du nom montre aussi son groupe et le groupe plus grand qui le contient. Touchez l'un d'eux pour sélectionner tout le groupe.",
        "Cuando se selecciona una parte, la barra del nombre muestra también su grupo y el grupo mayor que lo contiene. Toca uno de ellos para seleccionar todo el grupo.",
        "Wenn ein Teil ausgewählt ist, zeigt die Namensleiste auch seine Gruppe und die größere Gruppe darüber. Tippen Sie auf eine davon, um die ganze Gruppe auszuwählen." };

    // Quiz messages. The score line is welldone/pass/fail + youscore + N + outof + M.
    public string[] quizinstrnames = {
        "Press Next or Finish to go on.",
        "Appuyez sur Next ou Finish pour continuer.",
        "Pulsa Next o Finish para continuar.",
        "Drücken Sie Next oder Finish, um fortzufahren." };
    /// <summary>
    /// One of welldonenames, passnames or failnames starts the score line described above.
    /// </summary>
    public string[] welldonenames = { "Well done!", "Bravo !", "¡Muy bien!", "Gut gemacht!" };
    public string[] passnames = { "Pass", "Réussi", "Aprobado", "Bestanden" };
    public string[] failnames = { "Try again", "Réessayez", "Inténtalo de nuevo", "Versuchen Sie es noch einmal" };
    /// <summary>
    /// The spaces before and after let plain joining work. In French, "Bravo !" + " Votre score : "
    /// + 3 + " sur " + 4 gives "Bravo ! Votre score : 3 sur 4".
    /// </summary>
    public string[] youscorenames = { " You scored ", " Votre score : ", " Tu puntuación: ", " Ihr Ergebnis: " };
    /// <summary>
    /// Also padded with spaces on both sides, so the numbers around it need none.
    /// </summary>
    public string[] outofnames = { " out of ", " sur ", " de ", " von " };
}
