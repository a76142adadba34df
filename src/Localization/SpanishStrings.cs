/*
 * Supplies the Spanish text for the game's screens by overriding GetString from DefaultStrings. A
 * caller passes an identifier such as "PlayId" and gets back the matching Spanish string. The
 * whole lookup is a single switch, so there is no table or state to set up beyond the base
 * constructor. Any identifier the switch does not list comes back as an empty string and is not
 * passed on to the base class. Many returned strings carry <b> tags and \n breaks, so they are
 * meant for a text element that renders rich text over several lines.
 */
using UnityEngine;

namespace Localization
{
    /// <summary>
    /// Holds no fields of its own; every translation lives in the GetString switch, so adding a
    /// string means adding a case with the exact identifier callers pass.
    /// </summary>
    public class SpanishStrings : DefaultStrings
    {
        /// <summary>
        /// Does nothing beyond running the DefaultStrings constructor, so whatever setup the base
        /// performs still happens before the first lookup.
        /// </summary>
        public SpanishStrings() : base()
        {
        }

        /// <summary>
        /// Matches id by exact, case-sensitive string comparison, so "playid" or "PlayId " with a
        /// trailing space falls through to the empty result. A null id matches no case label and
        /// also reaches the empty result without throwing, because a switch on a null string skips
        /// every case.
        /// </summary>
        public override string GetString(string id)
        {
            // Each case returns at once, so the order of the cases has no effect and nothing falls
            // through from one case to the next.
            switch (id)
            {
                // Main-menu and navigation labels are all upper case, e.g. "PlayId" gives "JUGAR",
                // unlike the option and statistics labels further down, which use sentence case.
                case "PlayId":
                    return "JUGAR";
                case "NewGameId":
                    return "NUEVA PARTIDA";
                case "ResumeGameId":
                    return "CONTINUAR";
                case "TutorialId":
                    return "TUTORIAL";
                case "MoreId":
                    return "MÁS";
                case "StatisticsId":
                    return "ESTADÍSTICAS";
                case "MoreGamesId":
                    return "MÁS JUEGOS";
                case "CreditsId":
                    return "CRÉDITOS";
                case "RulebooksId":
                    return "REGLAS";
                case "OptionsId":
                    return "OPCIONES";
                case "QuitGameId":
                    return "SALIR DEL JUEGO";
                case "BackId":
                    return "VOLVER";
                case "NextId":
                    return "SIGUIENTE";
                case "PreviousId":
                    return "ANTERIOR";
                case "RestartId":
                    return "REINICIAR";
                // The Spanish label means "main menu", so the returned text and the wording of the
                // identifier differ.
                case "QuitToMainId":
                    return "MENÚ PRINCIPAL";
                // Only the heading "Idioma" is in Spanish; each language option below is returned
                // in that language's own spelling, e.g. "FrenchId" gives "Français", so the
                // choices read the same whatever language is current.
                case "LanguageId":
                    return "Idioma";
                case "EnglishId":
                    return "English";
                case "FrenchId":
                    return "Français";
                case "SpanishId":
                    return "Español";
                case "ItalianId":
                    return "Italiano";
                case "GermanId":
                    return "Deutsch";
                // Label for the option that detects games that can no longer be won; it is in
                // sentence case like the Music and Sound labels after it.
                case "LossDetectionId":
                    return "Detector de partidas imposibles";
                case "MusicId":
                    return "Música";
                case "SoundId":
                    return "Sonido";
                // The four credit role labels are returned in English, exactly as written.
                case "AuthorId":
                    return "Author";
                case "ProgrammingAndDesignId":
                    return "Programming and Design";
                case "GraphicDesignId":
                    return "Graphic Design";
                case "DigitalExecutiveProducerId":
                    return "Digital Executive Producer";
                // Returned verbatim with the bracketed token "[version]" still in it; nothing in
                // this method puts a real version number in its place.
                case "VersionId":
                    return "Version:[version]";
                // Statistics screen labels. "BestRemainingId" and "AverageRemainingId" come back
                // as "Mejor partida" and "Partida media", phrases about games rather than about
                // remaining cards.
                case "TotalPlayedId":
                    return "Partidas totales";
                case "TotalWonId":
                    return "Partidas ganadas";
                case "WinningRatioId":
                    return "Porcentaje de victorias";
                case "BestRemainingId":
                    return "Mejor partida";
                case "AverageRemainingId":
                    return "Partida media";
                // Lower-case words for games and cards, unlike the capitalised labels around them.
                case "GamesId":
                    return "partidas";
                case "CardsId":
                    return "cartas";
                case "ResetId":
                    return "Restablecer";
                // Confirmation prompts are whole questions wrapped in the Spanish ¿…? pair, ready
                // to show as they are.
                case "ResetStatisticsConfirmationId":
                    return "¿Confirmas que quieres restablecer tus estadísticas?";
                // Warns that starting a new game while one is in progress makes the current game
                // count as a loss in the statistics.
                case "TakingLossWarningId":
                    return "Hay una partida en progreso. Si inicias una nueva partida, esta partida contará como derrota en tus estadísticas. ¿Continuar?";
                case "RestartTutorialWarningId":
                    return "¿Confirmas que quieres reiniciar el tutorial desde el principio?";
                // End-of-game messages; the win text opens with ¡ and the loss text ends in an
                // ellipsis.
                case "YouWonId":
                    return "¡Has ganado!";
                case "YouLostId":
                    return "Has perdido...";
                case "BaseGameId":
                    return "Juego básico";
                // Rulebook page titles numbered 1 to 13; each MainTopicNTitleId pairs with the
                // MainTopicNDescriptionId of the same N below, e.g. title 8 is "Profecías" and
                // description 8 explains prophecies.
                case "MainTopic1TitleId":
                    return "Resumen";
                case "MainTopic2TitleId":
                    return "Elementos";
                case "MainTopic3TitleId":
                    return "Contenido de la baraja";
                case "MainTopic4TitleId":
                    return "El Laberinto";
                case "MainTopic5TitleId":
                    return "Descubriendo Puertas";
                case "MainTopic6TitleId":
                    return "Turnos";
                case "MainTopic7TitleId":
                    return "Sacando cartas";
                case "MainTopic8TitleId":
                    return "Profecías";
                case "MainTopic9TitleId":
                    return "Pesadillas";
                case "MainTopic10TitleId":
                    return "El Limbo";
                case "MainTopic11TitleId":
                    return "Barajando el mazo";
                case "MainTopic12TitleId":
                    return "La pila de descartes";
                case "MainTopic13TitleId":
                    return "Fin de la partida";
                // Rulebook page bodies. They contain \n breaks and <b> tags around game terms such
                // as Laberinto, mazo and mano, so they need a multi-line text element with rich
                // text on to display as intended.
                case "MainTopic1DescriptionId":
                    return "Eres un onironauta, perdido en un misterioso Laberinto…\nTu objetivo: ¡encontrar las ocho Puertas oníricas!\n\nOnirim es un juego en solitario. El juego es tu rival.";
                // The card counts add up: 58 Location + 8 Door + 10 Dream = 76, the total given on
                // the first line.
                case "MainTopic2DescriptionId":
                    return "El juego básico contiene 76 cartas:\n\n- 58 Cartas de <b>Lugar</b>\n- 8 Cartas de <b>Puerta</b>\n- 10 Cartas de <b>Sueño</b>";
                case "MainTopic3DescriptionId":
                    return "Aquí están todas las cartas del juego básico:";
                case "MainTopic4DescriptionId":
                    return "Tu construyes el <b>Laberinto</b>. Cada vez que juegas una carta, esta carta se coloca al final del <b>Laberinto</b>.\nSolo hay una regla de oro: la carta que juegas no puede tener el mismo símbolo que la última carta que has jugado.\nHay tres símbolos: el sol, la luna y la llave.";
                // States the Door rule: three same-coloured cards in a row earn a Door, and a
                // fourth in a row starts a new run, so the sixth card completes a second run of
                // three, as GuidedTutorial46Id also says.
                case "MainTopic5DescriptionId":
                    return "Si la carta que acabas de jugar es la tercera consecutiva del mismo color, ¡consigues una Carta de <b>Puerta</b> de ese color! Esta Carta de <b>Puerta</b> se saca del <b>mazo</b> y se baraja el <b>mazo</b>.\n\n¡Atención!\nSi una carta es la cuarta consecutiva del mismo color, cuenta como la primera carta de una nueva serie del mismo color.";
                case "MainTopic6DescriptionId":
                    return "Una vez que tengas cinco cartas en tu <b>mano</b>, tienes dos opciones: Jugar una carta en el <b>Laberinto</b> o descartar una carta.";
                // Lists what happens to each drawn card type as \n- lines; Doors go to Limbo
                // unless a key of the same colour is in hand.
                case "MainTopic7DescriptionId":
                    return "Después de cada acción, se sacará una carta automáticamente del <b>mazo</b> para tu <b>mano</b>.\n- Las Cartas de <b>Lugar</b> serán colocadas en tu <b>mano</b>.\n- Las Cartas de <b>Sueño</b> crean situaciones que deben resolverse inmediatamente (más en la sección 9: Pesadillas)\n- Las Cartas de <b>Puerta</b> se mandan al <b>Limbo</b> directamente a menos que tengas una llave del mismo color en tu mano. Si es así, tienes la OPCIÓN de descubrir la <b>Puerta</b> inmediatamente descartando esa llave.";
                case "MainTopic8DescriptionId":
                    return "Si descartas una carta con el símbolo de una <b>llave</b> en ella, lanzarás una <b>Profecía</b>.\nDurante la <b>Profecía</b>, miras las cinco primeras cartas del <b>mazo</b>, las ordenas, descartas una de ellas y vuelves a poner las otras cuatro en el <b>mazo</b>.";
                // Gives the four Nightmare choices as \n- lines: discard the hand, reveal the top
                // five cards, discard a key, or send a found Door to Limbo.
                case "MainTopic9DescriptionId":
                    return "Cuando sacas una Carta de <b>Pesadilla</b>, tienes que elegir una de estas cuatro opciones:\n- Descartar la <b>mano</b> entera y sacar cinco Cartas de <b>Lugar</b> del <b>mazo</b>. Las Cartas de <b>Puerta</b> y las de <b>Sueño</b> se envían al <b>Limbo</b>.\n- Descubrir las cinco primeras cartas del <b>mazo</b>: descarta todas estas cartas, excepto las Cartas de <b>Sueño</b> y de <b>Puerta</b>, que se ponen en el <b>Limbo</b>.\n- Descartar una carta de <b>llave</b> de tu <b>mano</b>.\n- Enviar una de tus <b>Puertas</b> descubiertas al <b>Limbo</b>.";
                case "MainTopic10DescriptionId":
                    return "El <b>Limbo</b> es un espacio temporal para las cartas que van a ser barajadas de nuevo en el <b>mazo</b> al final del turno.";
                case "MainTopic11DescriptionId":
                    return "El <b>mazo</b> debe barajarse cuando descubres una <b>Puerta</b> al colocar tres cartas del mismo color consecutivas en el <b>Laberinto</b> O cuando tu <b>mano</b> está completa con Cartas de <b>Lugar</b> y hay cartas en el <b>Limbo</b>.";
                // Places the discard pile in the bottom-right corner of the screen and tells the
                // player they can drag cards onto it or click it to view its contents.
                case "MainTopic12DescriptionId":
                    return "La <b>pila de descartes</b> está en la esquina inferior derecha del juego. Puedes arrastrar cartas a ella para descartarlas, o hacer clic para consultar su contenido.";
                // Two headed blocks, Victoria and Derrota, separated by a blank line: all 8 Door
                // cards found wins, and having to draw into an empty deck loses.
                case "MainTopic13DescriptionId":
                    return "Victoria\nGanas si, en algún momento, las 8 Cartas de <b>Puerta</b> son descubiertas.\n\nDerrota\nPierdes si tienes que sacar una carta para completar tu <b>mano</b> y no quedan cartas en el <b>mazo</b>.";
                // Subsection titles 1 to 7 pair by number with the SubTopicNDescriptionId entries
                // below; titles 1 to 3 name the three card types counted in
                // MainTopic2DescriptionId.
                case "SubTopic1TitleId":
                    return "Cartas de Lugar";
                case "SubTopic2TitleId":
                    return "Cartas de Puerta";
                case "SubTopic3TitleId":
                    return "Cartas de Sueño";
                case "SubTopic4TitleId":
                    return "Jugando una carta";
                case "SubTopic5TitleId":
                    return "Descartando una carta";
                case "SubTopic6TitleId":
                    return "Importante";
                case "SubTopic7TitleId":
                    return "Ten cuidado";
                // Subsection bodies. Entries 4 and 5 describe playing and discarding by drag and
                // drop, and 6 and 7 qualify the prophecy rule when fewer than five cards remain.
                case "SubTopic1DescriptionId":
                    return "Los <b>Lugares</b> son sitios mágicos del <b>Laberinto</b> que tendrás que explorar durante tu búsqueda de las <b>Puertas</b> oníricas.\nEstas son las cartas que tendrás en tu <b>mano</b>. ¡Úsalas y descártalas hábilmente para conseguir las Cartas de <b>Puerta</b>!";
                case "SubTopic2DescriptionId":
                    return "Las 8 <b>Puertas</b> oníricas son el objeto de tu búsqueda: abrir las 8 <b>Puertas</b> es el requisito para conseguir la victoria en el juego.";
                case "SubTopic3DescriptionId":
                    return "Las Cartas de <b>Sueño</b> afectarán tu búsqueda de diferentes maneras. En el juego básico, solo encontrarás un tipo de Carta de <b>Sueño</b> durante tu búsqueda: <b>Pesadillas</b>.\n\nLas Cartas de <b>Pesadilla</b> están mezcladas con el resto del mazo.\nSacar dicha carta te obliga a elegir una penalización, lo cual compromete el éxito de tu aventura.";
                case "SubTopic4DescriptionId":
                    return "Para jugar una carta, arrastra y suelta la carta de tu <b>mano</b> al <b>Laberinto</b>.";
                case "SubTopic5DescriptionId":
                    return "Para descartar una carta, arrastra y suelta la carta de tu <b>mano</b> a la <b>pila de descartes</b>.";
                case "SubTopic6DescriptionId":
                    return "Si quedan menos de cinco cartas en el <b>mazo</b>, todas esas cartas deben descubrirse. Aún así tendrás que descartar una de ellas y reordenar las cartas restantes.";
                case "SubTopic7DescriptionId":
                    return "Si todas las cartas son <b>Puertas</b>, puesto que es obligatorio descartar una carta, automáticamente perderás la partida.";
                // Guided tutorial lines numbered 1 to 93. Their text follows one scripted game, so
                // the numbers follow the order of that game, e.g. 14 asks for the red sun, 18 for
                // the red moon and 19 for the second red sun, which opens the red Door at 20.
                case "GuidedTutorial1Id":
                    return "Eres un onironauta, perdido en un misterioso Laberinto...";
                case "GuidedTutorial2Id":
                    return "Tu objetivo: ¡encontrar las ocho <b>Puertas oníricas</b>!";
                case "GuidedTutorial3Id":
                    return "Onirim es un juego en solitario. El juego es tu rival.";
                // The early lines introduce the hand, the card types, the deck, the Labyrinth, the
                // discard pile and the Doors before any move is requested.
                case "GuidedTutorial4Id":
                    return "Esta es tu <b>mano</b>. Constará siempre de cinco cartas.";
                case "GuidedTutorial5Id":
                    return "En cada turno debes jugar o descartar cartas, tu mano se irá completando hasta volver a tener cinco cartas automáticamente.";
                case "GuidedTutorial6Id":
                    return "Hay tres tipos de cartas diferentes en el juego:\n - <b>Lugar</b>\n - <b>Puerta</b>\n - <b>Sueño</b>";
                case "GuidedTutorial7Id":
                    return "Esta es una Carta de <b>Lugar</b>. Cada Carta de Lugar tiene un color y un símbolo.";
                // Runs of spaces between the <b> entries lay the four colours out in two columns;
                // the three symbols follow after a blank line.
                case "GuidedTutorial8Id":
                    return "Las Cartas de Lugar pueden ser de cuatro colores diferentes:\n - <b>Rojo</b>          - <b>Verde</b>\n - <b>Azul</b>          - <b>Marrón</b>\n\nY tienen tres símbolos diferentes:\n - <b>Sol</b>          - <b>Luna</b>\n - <b>Llave</b>";
                case "GuidedTutorial9Id":
                    return "Este es el <b>mazo</b>. Es de donde se sacan tus cartas. ¡Si el mazo se reduce hasta cero, pierdes la partida!";
                case "GuidedTutorial10Id":
                    return "Este es el <b>Laberinto</b>. Es donde juegas las Cartas de Lugar para descubrir las Puertas oníricas.";
                case "GuidedTutorial11Id":
                    return "Esta es la <b>pila de descartes</b>. Es donde descartas las cartas que no quieres jugar.";
                case "GuidedTutorial12Id":
                    return "Estas son las 8 <b>Puertas oníricas</b>. ¡Encuéntralas todas, escapa del Laberinto y gana la partida!";
                case "GuidedTutorial13Id":
                    return "Hay dos maneras de descubrir una Puerta onírica:\n - Jugar tres cartas del mismo color consecutivamente en el Laberinto.\n - Tener en la mano la llave del color correspondiente cuando saques una Puerta.";
                case "GuidedTutorial14Id":
                    return "Ahora mismo, tienes tres cartas rojas en tu mano. Comienza la partida jugando un <b>sol rojo</b> en el Laberinto.";
                case "GuidedTutorial15Id":
                    return "¡Estupendo! Recuerda que cada vez que juegas una carta, sacas otra de la baraja automáticamente.";
                case "GuidedTutorial16Id":
                    return "Solo hay una <b>regla de oro</b> sobre el Laberinto: la carta que juegues no puede tener el mismo símbolo que la última carta que has jugado en el Laberinto.";
                case "GuidedTutorial17Id":
                    return "Por ejemplo, no puedes jugar otro sol rojo ahora. Tendrás que jugar una luna o una llave.";
                case "GuidedTutorial18Id":
                    return "Juega la carta de la <b>luna roja</b>.";
                case "GuidedTutorial19Id":
                    return "Solo necesitas una carta más para desbloquear la Puerta. ¡Adelante, juega el segundo <b>sol rojo</b>!";
                case "GuidedTutorial20Id":
                    return "¡Has abierto la Puerta roja! El color de la Puerta que has descubierto siempre será el mismo que el de las últimas tres cartas que has jugado en el Laberinto.";
                case "GuidedTutorial21Id":
                    return "Después de descubrir la Puerta el mazo se vuelve a barajar.";
                // Two Doors for each of four colours gives the 8 Doors named in
                // GuidedTutorial12Id.
                case "GuidedTutorial22Id":
                    return "Hay dos Puertas por cada uno de estos colores: <b>rojo</b>, <b>azul</b>, <b>verde</b> y <b>marrón</b>.";
                case "GuidedTutorial23Id":
                    return "Una vez que ambas Puertas del mismo color hayan sido descubiertas, el único efecto que producirá jugar tres cartas consecutivas del mismo coloro será barajar el mazo.";
                case "GuidedTutorial24Id":
                    return "Sigue buscando una salida del Laberinto descubriendo otra Puerta.";
                case "GuidedTutorial25Id":
                    return "Bien hecho. Ahora, intenta descubrir una Puerta verde.";
                case "GuidedTutorial26Id":
                    return "Si comienzas jugando la llave verde, te quedarás atascado con dos soles verdes en la mano. Mejor juega un <b>sol verde</b> primero.";
                case "GuidedTutorial27Id":
                    return "¡Oh, no! ¡Has sacado una Pesadilla! En el juego básico de Onirim, solo hay un tipo de Carta de Sueño: la Pesadilla.";
                // Returns only a spaced dash, not a sentence; GuidedTutorial51Id returns the same
                // text.
                case "GuidedTutorial28Id":
                    return " - ";
                case "GuidedTutorial29Id":
                    return "Hay cuatro maneras diferentes de resolver una Carta de Pesadilla.";
                case "GuidedTutorial30Id":
                    return "Primero, puedes descartar todas las cartas de tu mano.";
                case "GuidedTutorial31Id":
                    return "Segundo, puedes descartar las primeras cinco cartas del mazo.";
                case "GuidedTutorial32Id":
                    return "Tercero, si tienes una <b>llave</b> en tu mano, puedes descartarla.";
                case "GuidedTutorial33Id":
                    return "Finalmente, si tienes al menos una Puerta descubierta, puedes mandarla al <b>Limbo</b>.";
                case "GuidedTutorial34Id":
                    return "El Limbo es un espacio temporal para las cartas que serán barajadas de nuevo en el mazo al final del turno.";
                case "GuidedTutorial35Id":
                    return "¡Usa la <b>llave azul</b> para deshacerte de esta Pesadilla!";
                case "GuidedTutorial36Id":
                    return "Cuando eliges una de las cuatro opciones, debes confirmar tu elección seleccionando la zona resaltada.";
                case "GuidedTutorial37Id":
                    return "Elige la tercera opción (la llave) y luego selecciona la <b>llave azul</b> para deshacerte de la Pesadilla.";
                case "GuidedTutorial38Id":
                    return "Cuando te hayas deshecho de la Pesadilla, automáticamente sacarás cartas hasta que tu mano esté completa con Cartas de Lugar.";
                case "GuidedTutorial39Id":
                    return "Cuando sacas una Puerta del mazo, pueden pasar dos cosas:";
                case "GuidedTutorial40Id":
                    return "Si tienes una llave del mismo color que la Puerta que acabas de sacar en tu mano, ¡puedes descartarla inmediatamente y abrir la Puerta!";
                case "GuidedTutorial41Id":
                    return "Si no tienes una llave del mismo color que la Puerta, la Puerta se va automáticamente al Limbo.";
                case "GuidedTutorial42Id":
                    return "Cuando tu mano está completa de nuevo, todas las cartas del Limbo se barajan con el mazo.";
                // Gives 10 Nightmare cards per game, the same count as the 10 Dream cards in
                // MainTopic2DescriptionId, since SubTopic3DescriptionId says Nightmares are the
                // only Dream type in the base game.
                case "GuidedTutorial43Id":
                    return "Hay 10 Cartas de Pesadilla mezcladas con el mazo en cada partida. Puedes ver cuantas Pesadillas quedan en tu mazo aquí:";
                case "GuidedTutorial44Id":
                    return "Juega el <b>sol verde</b> para descubrir tu tercera Puerta onírica.";
                case "GuidedTutorial45Id":
                    return "Recuerda que jugar una cuarta o quinta carta del mismo color consecutiva no produce ningún efecto.";
                case "GuidedTutorial46Id":
                    return "Sin embargo, jugar una sexta carta del mismo color hará que descubras otra Puerta (si es que quedan Puertas por descubrir de ese color).";
                case "GuidedTutorial47Id":
                    return "Ahora, tienes tres cartas azules en tu mano, pero para poder jugarlas todas, debes comenzar con un sol. Juega tu <b>luna roja</b> para poder cambiar.";
                case "GuidedTutorial48Id":
                    return "Descubre la Puerta onírica azul.";
                case "GuidedTutorial49Id":
                    return "¡La segunda Puerta verde! ¡Como tienes una <b>llave verde</b> en la mano, puedes descubrir la Puerta inmediatamente!";
                // Describes the two drop zones for a drawn Door: the right side, marked with the
                // key symbol, opens it with the key, and the left side, per GuidedTutorial52Id,
                // leaves it in Limbo.
                case "GuidedTutorial50Id":
                    return "Para abrir la Puerta con tu llave, arrastra y suelta la Carta de Puerta en la zona de la derecha, donde está el símbolo de la llave.";
                case "GuidedTutorial51Id":
                    return " - ";
                case "GuidedTutorial52Id":
                    return "Si por alguna razón no quisieras usar tu llave, también puedes arrastrar la Puerta a la zona de la izquierda. Esto dejará la Puerta en el Limbo.";
                // Returns the same sentence as GuidedTutorial48Id, so both steps show the same
                // prompt.
                case "GuidedTutorial53Id":
                    return "Descubre la Puerta onírica azul.";
                case "GuidedTutorial54Id":
                    return "Otra Pesadilla...";
                case "GuidedTutorial55Id":
                    return "En vista de que no tienes una llave en este momento, deshazte de esta Pesadilla con la segunda opción (descartar las primeras cinco cartas del mazo).";
                case "GuidedTutorial56Id":
                    return "Elige la segunda opción y descarta las primeras cinco cartas del mazo.";
                case "GuidedTutorial57Id":
                    return "Selecciona el mazo para confirmar esta opción.";
                case "GuidedTutorial58Id":
                    return "Cada Carta de Lugar que saques irá a la pila de descartes.";
                case "GuidedTutorial59Id":
                    return "Cada Carta de Puerta o de Sueño que saques irá al Limbo.";
                case "GuidedTutorial60Id":
                    return "¡Recuerda que las cartas en el Limbo solo pueden volver a barajarse en el mazo cuando hayas completado tu mano de nuevo!";
                case "GuidedTutorial61Id":
                    return "¡Otra vez! Sí, esto puede pasar.";
                case "GuidedTutorial62Id":
                    return "Intenta deshacerte de la Pesadilla usando la primera opción (descarta todas las cartas de tu mano).";
                case "GuidedTutorial63Id":
                    return "Elige la primera opción y descarta tu mano completa para deshacerte de esta Pesadilla.";
                case "GuidedTutorial64Id":
                    return "Selecciona tu mano para confirmar esta opción.";
                case "GuidedTutorial65Id":
                    return "Cuando escoges esta opción, sacas una mano completa de Cartas de Lugar. Esto quiere decir que las Cartas de Puerta y de Sueño se van al Limbo.";
                case "GuidedTutorial66Id":
                    return "Bien, no te interesa jugar ninguna de las cartas en tu mano ya que necesitas solo una carta azul más para conseguir la Puerta onírica azul.";
                case "GuidedTutorial67Id":
                    return "Descarta cualquier carta arrastrándola a la pila de descartes, excepto la <b>llave verde</b>.";
                case "GuidedTutorial68Id":
                    return "Incluso si ambas Puertas verdes han sido descubiertas, las llaves son poderosas, guárdalas para usarlas más tarde.";
                case "GuidedTutorial69Id":
                    return "¡Sigue sin salir ninguna azul! Descarta otra más.";
                case "GuidedTutorial70Id":
                    return "¡Por fin! Descubre la primera Puerta azul.";
                case "GuidedTutorial71Id":
                    return "¡Excelente! Con cinco de ocho Puertas descubiertas vas camino de salir del Laberinto.";
                case "GuidedTutorial72Id":
                    return "De todos modos, todavía quedan muchas Pesadillas en el mazo. Pueden arruinarte la partida.";
                case "GuidedTutorial73Id":
                    return "Para mejorar considerablemente las oportunidades de descubrir las Puertas restantes, puedes lanzar una <b>Profecía</b>.";
                case "GuidedTutorial74Id":
                    return "Para lanzar una Profecía, debes descartar una llave.";
                case "GuidedTutorial75Id":
                    return "Descarta la <b>llave verde</b>.";
                case "GuidedTutorial76Id":
                    return "Las profecías te permiten ver las cinco primeras cartas del mazo.";
                case "GuidedTutorial77Id":
                    return "Ahora, elige una carta para descartarla y vuelve a ordenar las otras cuatro cartas como quieras.";
                case "GuidedTutorial78Id":
                    return "¡Las Cartas de Puerta no pueden descartarse porque perderías el juego! ¡Pero de esta manera puedes deshacerte de las Pesadillas!";
                case "GuidedTutorial79Id":
                    return "La carta que pongas más hacia la derecha será descartada. Las cartas restantes saldrán en el orden en el que las has colocado (de izquierda a derecha).";
                case "GuidedTutorial80Id":
                    return "Cuando hayas terminado de ordenarlas, haz clic en el mazo para concluir la Profecía.";
                case "GuidedTutorial81Id":
                    return "¡Vamos a deshacernos de esta Pesadilla! (Arrástrala hasta el extremo derecho y luego selecciona el mazo).";
                case "GuidedTutorial82Id":
                    return "Juega o descarta una carta.";
                case "GuidedTutorial83Id":
                    return "En cualquier momento puedes ver los contenidos de la pila de descartes haciendo clic en ella.";
                case "GuidedTutorial84Id":
                    return "Selecciona la pila de descartes en la esquina inferior derecha.";
                case "GuidedTutorial85Id":
                    return "Mirar los descartes puede ser muy útil, especialmente cuando quedan pocas cartas en el mazo.";
                case "GuidedTutorial86Id":
                    return "Cuando hayas terminado de mirar la pila de descartes, haz clic en la flecha, abajo a la izquierda, para cerrar esta vista.";
                case "GuidedTutorial87Id":
                    return "¡Eso es todo lo que necesitas saber sobre el juego básico de Onirim!";
                // Begins with an asterisk, which is returned as written.
                case "GuidedTutorial88Id":
                    return "*Recuerda, cada vez que tu mano esté completa tienes dos opciones: jugar o descartar una carta.";
                case "GuidedTutorial89Id":
                    return "Aquí tienes tres últimos consejos para tus futuras partidas:";
                case "GuidedTutorial90Id":
                    return "Primero, ¡no olvides que las llaves son muy poderosas! ¡Con las llaves puedes deshacerte de Pesadillas, descubrir Puertas inmediatamente, y lanzar profecías!";
                // 3 keys + 4 moons + 6 to 9 suns gives 13 to 16 Location cards per colour, and
                // across the four colours these make up the 58 Location cards in
                // MainTopic2DescriptionId.
                case "GuidedTutorial91Id":
                    return "Segundo, ¡presta atención al número de cartas que quedan en tu mazo! Cada color tiene 3 llaves, 4 lunas, y de 6 a 9 soles. Consulta la página <b>Contenido de la baraja</b> de las reglas para más detalles.";
                case "GuidedTutorial92Id":
                    return "Finalmente, durante una Profecía, si una de las cartas que sacas es una Puerta, puedes ponerla encima de todas si necesitas barajar el mazo.";
                case "GuidedTutorial93Id":
                    return "¡Es hora de escapar del Laberinto! ¡Buena suerte!";
            }

            // Reached for any identifier not listed above, null included; the result is an empty
            // string rather than anything from base.GetString, so an unlisted identifier shows as
            // blank text.
            return string.Empty;
        }
    }
}
