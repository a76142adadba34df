/*
 * Supplies the Italian text for the game's menus, options, statistics, rulebook pages and guided
 * tutorial by mapping string identifiers to fixed literals. LocalizedStrings creates an
 * ItalianStrings when Italian is the chosen language and sends every lookup through its GetString
 * override. The class holds no state and answers one identifier at a time. Identifiers are matched
 * exactly and case-sensitively, and anything unmatched returns an empty string. Many texts carry
 * bold tags and newline escapes that are part of the returned string.
 */
namespace Localization
{
    /// <summary>
    /// Derives from DefaultStrings and overrides only GetString here.
    /// </summary>
    public class ItalianStrings : DefaultStrings
    {
        /// <summary>
        /// Nothing to initialise: all text lives in the switch below, so every instance returns the
        /// same strings.
        /// </summary>
        public ItalianStrings()
        { }
        /// <summary>
        /// Looks an identifier up by exact, case-sensitive comparison against the case labels. For
        /// example "PlayId" returns "GIOCA", while "playId" falls to the default and returns an
        /// empty string. A null identifier also reaches the default, since no case label matches
        /// null. LocalizedStrings passes in either an explicit id, a Text component's name, or its
        /// current text.
        /// </summary>
        public override string GetString(string id)
        {
            switch (id)
            {
                // Main and pause menu button labels are written entirely in capitals, unlike most
                // other entries; a new button label would need the same casing to match them.
                case "PlayId":
                    return "GIOCA";
                case "NewGameId":
                    return "NUOVA PARTITA";
                case "ResumeGameId":
                    return "CONTINUA";
                case "TutorialId":
                    return "TUTORIAL";
                case "MoreId":
                    return "ALTRO";
                case "StatisticsId":
                    return "STATISTICHE";
                case "MoreGamesId":
                    return "PIÙ PARTITE";
                case "CreditsId":
                    return "RICONOSCIMENTI";
                case "RulebooksId":
                    return "ISTRUZIONI";
                case "OptionsId":
                    return "OPZIONI";
                case "QuitGameId":
                    return "ABBANDONA LA PARTITA";
                case "BackId":
                    return "INDIETRO";
                case "NextId":
                    return "SUCCESSIVO";
                case "PreviousId":
                    return "PRECEDENTE";
                case "RestartId":
                    return "RICOMINCIA";
                case "QuitToMainId":
                    return "MENU PRINCIPALE";
                // LanguageId is the only Italian entry in this group; each language option name is
                // returned in that language's own form rather than translated into Italian.
                case "LanguageId":
                    return "Lingua";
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
                // Option labels for the loss detector, music and sound effects settings, in
                // sentence case rather than the capitals used by the menu buttons.
                case "LossDetectionId":
                    return "Rilevatore partita impossibile";
                case "MusicId":
                    return "Musica";
                case "SoundId":
                    return "Effetti sonori";
                // Credit role labels are returned as English text, not translated.
                case "AuthorId":
                    return "Author";
                case "ProgrammingAndDesignId":
                    return "Programming and Design";
                case "GraphicDesignId":
                    return "Graphic Design";
                case "DigitalExecutiveProducerId":
                    return "Digital Executive Producer";
                // The returned text keeps the literal [version] token; nothing in this method
                // replaces it with an actual version number.
                case "VersionId":
                    return "Version:[version]";
                // Statistics screen labels. GamesId and CardsId are single lower-case words
                // meaning games and cards, unlike the capitalised labels above them.
                case "TotalPlayedId":
                    return "Partite giocate";
                case "TotalWonId":
                    return "Partite vinte";
                case "WinningRatioId":
                    return "Percentuale vittorie";
                case "BestRemainingId":
                    return "Mazzo migliore";
                case "AverageRemainingId":
                    return "Media dei mazzi";
                case "GamesId":
                    return "partite";
                case "CardsId":
                    return "carte";
                // ResetId labels the statistics reset action, and ResetStatisticsConfirmationId
                // asks the player to confirm clearing their statistics.
                case "ResetId":
                    return "Azzera";
                case "ResetStatisticsConfirmationId":
                    return "Sei sicuro di voler azzerare le tue statistiche?";
                // Warns that an interrupted game was found and that starting a new one adds a loss
                // to the statistics. RestartTutorialWarningId asks the player to confirm
                // restarting the tutorial from the beginning.
                case "TakingLossWarningId":
                    return "È stata trovata una partita interrotta. Se inizi una nuova partita, verrà aggiunta una sconfitta alle tue statistiche. Procedere comunque?";
                case "RestartTutorialWarningId":
                    return "Sei sicuro di voler ricominciare il tutorial dall’inizio?";
                // End-of-game messages; the loss text ends with three separate full stops, while
                // GuidedTutorial54Id uses the single ellipsis character.
                case "YouWonId":
                    return "Hai vinto!";
                case "YouLostId":
                    return "Hai perso...";
                case "BaseGameId":
                    return "Gioco di base";
                // Rulebook titles numbered 1 to 13 share their numbers with the
                // MainTopicNDescriptionId entries below. MainTopic3TitleId, the deck contents
                // section, is also the section name GuidedTutorial91Id sends the player to, so
                // renaming it means editing both texts.
                case "MainTopic1TitleId":
                    return "Panoramica";
                case "MainTopic2TitleId":
                    return "Componenti";
                case "MainTopic3TitleId":
                    return "Contenuto del mazzo";
                case "MainTopic4TitleId":
                    return "Il Labirinto";
                case "MainTopic5TitleId":
                    return "Sbloccare le Porte";
                case "MainTopic6TitleId":
                    return "Turno di gioco";
                case "MainTopic7TitleId":
                    return "Pescare le carte";
                case "MainTopic8TitleId":
                    return "Profezie";
                case "MainTopic9TitleId":
                    return "Incubi";
                case "MainTopic10TitleId":
                    return "Il Limbo";
                case "MainTopic11TitleId":
                    return "Mescolare il mazzo";
                case "MainTopic12TitleId":
                    return "Il mucchio scartato";
                case "MainTopic13TitleId":
                    return "Fine della partita";
                // Opening description states the goal of finding the 8 dream doors and that the
                // game is played solo against the game itself.
                case "MainTopic1DescriptionId":
                    return "Cammini nel sonno, smarrito in un misterioso Labirinto...\nIl tuo scopo: trovare le 8 Porte oniriche!\n\nOnirim è un gioco in solitario. Il tuo avversario è il gioco stesso.";
                case "MainTopic2DescriptionId":
                    // The component counts add up: 58 location cards plus 8 door cards plus 10
                    // dream cards give the stated 76. The 10 dream cards also match the 10
                    // nightmares named in GuidedTutorial43Id.
                    return "Il gioco di base contiene 76 carte:\n\n- 58 Carte <b>Luogo</b>\n- 8 Carte <b>Porta</b>\n- 10 Carte <b>Sogno</b>";
                case "MainTopic3DescriptionId":
                    return "Ecco tutte le carte del gioco di base:";
                case "MainTopic4DescriptionId":
                    // States the placement rule: a played card's symbol (sun, moon or key) must
                    // differ from the last card in the labyrinth. GuidedTutorial16Id and 17Id
                    // repeat it with a red sun example.
                    return "Sta a te costruire il <b>Labirinto</b>. Ogni carta giocata viene posta alla fine del <b>Labirinto</b>.\nVige una regola d’oro: il simbolo della carta da giocare deve essere diverso da quello dell’ultima carta giocata.\nI simboli sono tre: sole, luna e chiave.";
                case "MainTopic5DescriptionId":
                    // Three same-coloured cards in a row earn a door of that colour and trigger a
                    // reshuffle. A fourth card of that colour starts a new run, so six in a row
                    // can earn a second door, as GuidedTutorial45Id and 46Id describe.
                    return "Se giochi 3 carte di fila dello stesso colore, ottieni una Carta <b>Porta</b> di quel colore! Dopo aver preso la Carta <b>Porta</b> dal <b>mazzo</b>, quest’ultimo viene rimescolato.\n\nImportante!\nLa quarta carta di fila dello stesso colore conterà come la prima di una nuova serie di carte dello stesso colore.";
                case "MainTopic6DescriptionId":
                    return "Con 5 carte in <b>mano</b>, hai due possibilità: giocare una carta nel <b>Labirinto</b> o scartare una carta.";
                case "MainTopic7DescriptionId":
                    // Drawing rules by card type: location cards go to the hand, dream cards
                    // trigger an event, and doors go to limbo unless the hand holds a
                    // same-coloured key, which may be discarded to unlock the door. The text
                    // points to section 9 by number, which is MainTopic9TitleId, so renumbering
                    // sections affects this wording.
                    return "Dopo ogni mossa, una carta verrà automaticamente pescata dal <b>mazzo</b> e aggiunta alla tua <b>mano</b>.\n- Le Carte <b>Luogo</b> si aggiungeranno alla tua <b>mano</b>.\n- Le Carte <b>Sogno</b> scateneranno un evento al quale dovrai rimediare immediatamente (Leggi la sezione 9: Incubi)\n- Le Carte <b>Porta</b> finiranno direttamente nel <b>Limbo</b> a meno che tu non abbia in mano una chiave dello stesso colore. In questo caso, potrai scegliere se sbloccare immediatamente la <b>Porta</b> scartando quella chiave.";
                case "MainTopic8DescriptionId":
                    // A prophecy is triggered by discarding a key card. It reveals the top 5
                    // cards, which are reordered; 1 is discarded and the other 4 go back on top.
                    // SubTopic6DescriptionId covers the case of fewer than 5 cards left.
                    return "Se scarti una carta con il simbolo <b>chiave</b>, innescherai una <b>Profezia</b>.\nLa <b>Profezia</b> ti permette di scoprire le prime 5 carte del <b>mazzo</b> e riordinarle. Dopodiché dovrai scartarne una e riporre le 4 carte restanti in cima al <b>mazzo</b>.";
                case "MainTopic9DescriptionId":
                    // Lists the four nightmare options, which GuidedTutorial29Id to 33Id also walk
                    // through: discard the hand and draw 5 location cards, reveal and discard the
                    // top 5 cards with doors and dreams sent to limbo, discard a key, or move an
                    // unlocked door into limbo.
                    return "Quando peschi una Carta <b>Incubo</b>, hai quattro possibilità:\n- Scartare tutta la <b>mano</b> e pescare 5 Carte <b>Luogo</b> dal <b>mazzo</b>. Le Carte <b>Porta</b> e <b>Sogno</b> finiranno nel <b>Limbo</b>.\n- Scoprire le prime 5 carte del <b>mazzo</b>: scartale tutte tranne le Carte <b>Porta</b> e <b>Sogno</b>, che finiranno nel <b>Limbo</b>.\n- Scarta una carta <b>chiave</b> dalla tua <b>mano</b>.\n- Sposta una delle Carte <b>Porta</b> già sbloccate nel <b>Limbo</b>.";
                case "MainTopic10DescriptionId":
                    // GuidedTutorial34Id returns this same limbo sentence; each key is looked up
                    // on its own, so editing one does not change the other.
                    return "Il <b>Limbo</b> è uno spazio provvisorio per le carte che verranno rimescolate nel <b>mazzo</b> alla fine del turno.";
                case "MainTopic11DescriptionId":
                    // Names two reshuffle triggers: unlocking a door with 3 same-coloured cards in
                    // the labyrinth, or holding only location cards while limbo is not empty.
                    return "Il <b>mazzo</b> viene mescolato quando sblocchi una <b>Porta</b> giocando 3 carte di fila dello stesso colore nel <b>Labirinto</b>, oppure quando in <b>mano</b> hai soltanto Carte <b>Luogo</b> mentre nel <b>Limbo</b> ci sono altre carte.";
                case "MainTopic12DescriptionId":
                    // Places the discard pile in the lower right and describes dragging cards onto
                    // it or clicking it to view its contents; GuidedTutorial84Id points to the
                    // same corner.
                    return "Il <b>mucchio scartato</b> si trova in basso a destra. Puoi trascinare su di esso le carte che desideri scartare, o cliccarci sopra per vederne il contenuto.";
                case "MainTopic13DescriptionId":
                    // Victory comes once all 8 doors are found. Defeat comes when a draw is needed
                    // to refill the hand to 5 and the deck is empty.
                    return "Vittoria\nVinci nel momento in cui tutte le 8 Carte <b>Porta</b> sono state scoperte.\n\nSconfitta\nPerdi se, per avere 5 carte in <b>mano</b>, sei costretto a pescare una carta e nel <b>mazzo</b> non ce ne sono più.";
                // Sub-section titles 1 to 7 share their numbers with the SubTopicNDescriptionId
                // entries below. Titles 6 and 7 are generic headings meaning important and be
                // careful, rather than topic names.
                case "SubTopic1TitleId":
                    return "Carte Luogo";
                case "SubTopic2TitleId":
                    return "Carte Porta";
                case "SubTopic3TitleId":
                    return "Carte Sogno";
                case "SubTopic4TitleId":
                    return "Giocare una carta";
                case "SubTopic5TitleId":
                    return "Scartare una carta";
                case "SubTopic6TitleId":
                    return "Importante";
                case "SubTopic7TitleId":
                    return "Fai attenzione";
                case "SubTopic1DescriptionId":
                    return "I <b>Luoghi</b> sono angoli magici del <b>Labirinto</b> che esplorerai mentre cerchi le 8 <b>Porte</b> oniriche.\nEcco le carte che avrai in <b>mano</b>. Giocale e scartale abilmente e otterrai tutte le Carte <b>Porta</b>!";
                case "SubTopic2DescriptionId":
                    return "Le 8 <b>Porte</b> oniriche sono l’oggetto della tua ricerca: aprire le 8 <b>Porte</b> è l’unico modo per vincere la partita.";
                case "SubTopic3DescriptionId":
                    return "Le Carte <b>Sogno</b> influenzeranno la tua ricerca in diversi modi. Nel gioco di base incontrerai solo un tipo di Carta <b>Sogno</b>: gli <b>Incubi</b>.\n\nLe Carte <b>Incubo</b> vengono mescolate insieme alle altre carte.\nSe peschi una di queste carte, sarai costretto a scegliere una penalità che metterà a repentaglio il successo della tua avventura.";
                case "SubTopic4DescriptionId":
                    return "Per giocare una carta, trascina una carta dalla tua <b>mano</b> al <b>Labirinto</b>.";
                case "SubTopic5DescriptionId":
                    return "Per scartare una carta, trascina una carta dalla tua <b>mano</b> al <b>mucchio scartato</b>.";
                // Covers the prophecy edge case: with fewer than 5 cards in the deck, all of them
                // are revealed, and one must still be discarded before the rest are reordered.
                case "SubTopic6DescriptionId":
                    return "Se nel <b>mazzo</b> rimangono meno di 5 carte, queste verranno scoperte. Dovrai comunque scartarne una e riordinare le carte rimanenti.";
                // Drawing only doors while forced to discard means an automatic loss;
                // GuidedTutorial78Id makes the same point about discarding doors during a
                // prophecy.
                case "SubTopic7DescriptionId":
                    return "Se peschi solo delle Carte <b>Porta</b>, dovendo scartare per forza una carta, perdi automaticamente la partita.";
                // Guided tutorial steps run from 1 to 93. Many steps name specific cards the
                // player holds at that moment, such as 3 red cards at step 14, so any rewording
                // has to keep those card references accurate.
                case "GuidedTutorial1Id":
                    return "Cammini nel sonno, smarrito in un misterioso Labirinto...";
                case "GuidedTutorial2Id":
                    return "Il tuo scopo: trovare le 8 <b>Porte oniriche</b>!";
                case "GuidedTutorial3Id":
                    return "Onirim è un gioco in solitario. Il tuo avversario è il gioco stesso.";
                case "GuidedTutorial4Id":
                    // Steps 4 and 5 state the fixed hand size of 5 cards, refilled automatically
                    // after every play or discard.
                    return "Questa è la tua <b>mano</b>. Sarà sempre formata da 5 carte.";
                case "GuidedTutorial5Id":
                    return "Ogni volta che giochi o scarti delle carte, nuove carte si aggiungeranno automaticamente alla tua mano perché tu ne abbia sempre 5.";
                case "GuidedTutorial6Id":
                    return "Il gioco comprende 3 tipi di carte diverse:\n - <b>Luogo</b>\n - <b>Porta</b>\n - <b>Sogno</b>";
                case "GuidedTutorial7Id":
                    return "Questa è una Carta <b>Luogo</b>. Ogni Carta Luogo possiede un colore e un simbolo.";
                case "GuidedTutorial8Id":
                    // The runs of spaces between entries are part of the returned text and set the
                    // four colours and three symbols out in two columns.
                    return "Le carte Luogo possono essere di quattro colori:\n - <b>Rosso</b>          - <b>Verde</b>\n - <b>Celeste</b>         - <b>Marrone</b>\n\ne hanno tre simboli diversi:\n - <b>Sole</b>          - <b>Luna</b>\n - <b>Chiave</b>";
                case "GuidedTutorial9Id":
                    return "Questo è il <b>mazzo</b>. È da qui che le tue carte vengono pescate. Se le carte del mazzo finiscono, perdi la partita!";
                case "GuidedTutorial10Id":
                    return "Questo è il <b>Labirinto</b>. È qui che giocherai le Carte Luogo per sbloccare le Porte oniriche.";
                case "GuidedTutorial11Id":
                    return "Questo è il <b>mucchio scartato</b>. È qui che scarterai le carte che non vuoi giocare.";
                case "GuidedTutorial12Id":
                    return "Queste sono le 8 <b>Porte oniriche</b>. Se le trovi tutte, potrai fuggire dal Labirinto e vincere la partita!";
                case "GuidedTutorial13Id":
                    return "Esistono due modi per sbloccare una Porta onirica:\n - Quando giochi consecutivamente 3 carte dello stesso colore nel Labirinto.\n - Quando peschi una Porta e hai in mano una chiave dello stesso colore.";
                // Steps 14 to 20 walk through the first door. The player plays a red sun, then a
                // red moon, because the placement rule bars a second sun straight after, then the
                // second red sun. That makes 3 red cards in a row and unlocks a red door.
                case "GuidedTutorial14Id":
                    return "Al momento hai in mano 3 carte rosse. Inizia la partita giocando un <b>sole rosso</b> nel Labirinto.";
                case "GuidedTutorial15Id":
                    return "Bene! Ricorda: ogni volta che giochi una carta, una nuova carta verrà pescata automaticamente dal mazzo.";
                case "GuidedTutorial16Id":
                    return "Nel Labirinto vige una <b>regola d’oro</b>: il simbolo di una carta giocata nel Labirinto deve essere diverso da quello dell’ultima carta giocata.";
                case "GuidedTutorial17Id":
                    return "In questo caso, per esempio, non puoi giocare un altro sole rosso. Dovrai giocare una luna o una chiave.";
                case "GuidedTutorial18Id":
                    return "Gioca la carta <b>luna rossa</b>.";
                case "GuidedTutorial19Id":
                    return "Ti manca un’ultima carta per sbloccare la Porta. Vai avanti e gioca il secondo <b>sole rosso</b>!";
                case "GuidedTutorial20Id":
                    return "Hai sbloccato una Porta rossa! Il colore della Porta che hai scoperto sarà sempre quello delle ultime 3 carte giocate nel Labirinto.";
                case "GuidedTutorial21Id":
                    return "Ogni volta che sblocchi una Porta, il mazzo viene rimescolato.";
                // Two doors per colour across four colours gives the 8 doors. Once both doors of a
                // colour are out, a further run of three in that colour only reshuffles the deck.
                case "GuidedTutorial22Id":
                    return "Ci sono 2 Porte per ogni colore: <b>rosso</b>, <b>celeste</b>, <b>verde</b> e <b>marrone</b>.";
                case "GuidedTutorial23Id":
                    return "Quando entrambe le Porte dello stesso colore saranno state scoperte, giocare 3 carte di fila di quello stesso colore servirà solo a mescolare il mazzo.";
                case "GuidedTutorial24Id":
                    return "Continua a cercare una via d’uscita dal Labirinto sbloccando un’altra Porta.";
                case "GuidedTutorial25Id":
                    return "Ottimo lavoro! Adesso prova a sbloccare una Porta verde.";
                // Worked reason for the advice: starting with the green key would leave two green
                // suns, which cannot follow each other under the placement rule, so the step asks
                // for a green sun first.
                case "GuidedTutorial26Id":
                    return "Se inizi giocando la chiave verde, rimarrai bloccato con 2 soli verdi in mano. Inizia giocando un <b>sole verde</b>.";
                case "GuidedTutorial27Id":
                    return "Oh no! Hai pescato un Incubo! Nel gioco di base di Onirim, c’e solo un tipo di Carta Sogno: l’Incubo.";
                // Step 28 returns only a spaced dash, as step 51 does; both return the same
                // three-character text.
                case "GuidedTutorial28Id":
                    return " - ";
                case "GuidedTutorial29Id":
                    return "Per sbarazzarti di una Carta Incubo, hai quattro opzioni.";
                case "GuidedTutorial30Id":
                    return "Opzione uno: puoi scartare tutte le carte che hai in mano.";
                case "GuidedTutorial31Id":
                    return "Opzione due: puoi scartare le prime 5 carte del mazzo.";
                case "GuidedTutorial32Id":
                    return "Opzione tre: se hai in mano una <b>chiave</b>, puoi scartarla.";
                case "GuidedTutorial33Id":
                    return "Opzione quattro: se hai già sbloccato almeno una Porta, puoi spostarla nel <b>Limbo</b>.";
                case "GuidedTutorial34Id":
                    return "Il <b>Limbo</b> è uno spazio provvisorio per le carte che verranno rimescolate nel <b>mazzo</b> alla fine del turno.";
                // Steps 35 and 37 return identical text, as do steps 48 and 53. Each key is looked
                // up independently, so editing one leaves its twin unchanged.
                case "GuidedTutorial35Id":
                    return "Usa la <b>chiave celeste</b> per sbarazzarti di questo Incubo!";
                case "GuidedTutorial36Id":
                    return "Dopo aver selezionato una delle quattro opzioni, devi confermare la tua scelta cliccando sulla zona evidenziata.";
                case "GuidedTutorial37Id":
                    return "Usa la <b>chiave celeste</b> per sbarazzarti di questo Incubo!";
                case "GuidedTutorial38Id":
                    return "Dopo esserti sbarazzato dell’Incubo, pescherai automaticamente delle carte finché la tua mano non sarà completa di Carte Luogo.";
                case "GuidedTutorial39Id":
                    return "Quando peschi una Porta dal mazzo, hai due possibilità:";
                case "GuidedTutorial40Id":
                    return "Se hai in mano una chiave dello stesso colore della Porta appena pescata, puoi scartarla immediatamente per sbloccare la Porta!";
                case "GuidedTutorial41Id":
                    return "Se non hai una chiave dello stesso colore della Porta, quest’ultima finirà automaticamente nel Limbo.";
                case "GuidedTutorial42Id":
                    return "Quando la tua mano è di nuovo completa, tutte le carte nel Limbo vengono rimescolate nel mazzo.";
                case "GuidedTutorial43Id":
                    // States that the deck holds 10 nightmare cards, the same number as the dream
                    // cards counted in MainTopic2DescriptionId.
                    return "All’interno del mazzo ci sono 10 Carte Incubo. Qui potrai controllare quanti Incubi rimangono nel mazzo:";
                case "GuidedTutorial44Id":
                    return "Gioca il <b>sole verde</b> per sbloccare la tua terza Porta onirica.";
                case "GuidedTutorial45Id":
                    // Steps 45 and 46 follow from the run rule. Cards 4 and 5 of one colour begin
                    // a new run of 1 and 2, so nothing happens. Card 6 completes that run of 3 and
                    // unlocks a door if one of that colour is still locked.
                    return "Ricorda: se giochi 4 o 5 carte di fila dello stesso colore, non accadrà nulla.";
                case "GuidedTutorial46Id":
                    return "Ad ogni modo, se giochi 6 carte di fila dello stesso colore, potrai sbloccare un’altra Porta (se non hai ancora sbloccato entrambe le Porte dello stesso colore).";
                // A red moon is played here to break the symbol sequence, so that the 3 light-blue
                // cards can begin with a sun.
                case "GuidedTutorial47Id":
                    return "Adesso hai in mano 3 carte celesti, ma per poterle giocare tutte, dovrai iniziare con un sole. Gioca la <b>luna rossa</b> per fare un cambiamento.";
                case "GuidedTutorial48Id":
                    return "Sblocca la Porta onirica celeste.";
                case "GuidedTutorial49Id":
                    return "La seconda Porta verde! Dato che hai in mano una <b>chiave verde</b>, puoi sbloccare subito la Porta!";
                // Steps 49 to 52 show the two drag directions for a drawn door: right onto the key
                // symbol unlocks it with the matching key, left sends it to limbo.
                case "GuidedTutorial50Id":
                    return "Per sbloccare la Porta con la tua chiave, trascina la Carta Porta a destra, dove c’è il simbolo della chiave.";
                case "GuidedTutorial51Id":
                    return " - ";
                case "GuidedTutorial52Id":
                    return "Nel caso in cui tu non voglia utilizzare la chiave, puoi sempre trascinare la Carta Porta a sinistra. Così facendo, la Porta finirà nel Limbo.";
                case "GuidedTutorial53Id":
                    return "Sblocca la Porta onirica celeste.";
                case "GuidedTutorial54Id":
                    return "Un altro Incubo…";
                // Steps 54 to 60 practise the second nightmare option. The top 5 deck cards are
                // discarded, location cards go to the discard pile, and doors and dreams go to
                // limbo. Limbo is reshuffled into the deck only once the hand is full again.
                case "GuidedTutorial55Id":
                    return "Dato che questa volta non hai una chiave, sbarazzati di questo Incubo con la seconda opzione (scarta le prime 5 carte del mazzo).";
                case "GuidedTutorial56Id":
                    return "Scegli la seconda opzione e scarta le prime 5 carte del mazzo.";
                case "GuidedTutorial57Id":
                    return "Seleziona il mazzo per confermare la tua scelta.";
                case "GuidedTutorial58Id":
                    return "Tutte le Carte Luogo pescate finiranno nel mucchio scartato.";
                case "GuidedTutorial59Id":
                    return "Tutte le Carte Porta e Sogno pescate finiranno nel Limbo.";
                case "GuidedTutorial60Id":
                    return "Ricorda: le carte nel Limbo verranno rimescolate nel mazzo solo quando la tua mano sarà di nuovo completa!";
                case "GuidedTutorial61Id":
                    return "Di nuovo! Sì, può succedere.";
                // Steps 61 to 65 practise the first option: the whole hand is discarded and a
                // fresh hand of location cards only is drawn, with any doors and dreams sent to
                // limbo.
                case "GuidedTutorial62Id":
                    return "Prova a sbarazzarti dell’Incubo con la prima opzione (scarta tutte le carte che hai in mano).";
                case "GuidedTutorial63Id":
                    return "Scegli la prima opzione e scarta tutte le carte che hai in mano per sbarazzarti di questo Incubo.";
                case "GuidedTutorial64Id":
                    return "Seleziona la tua mano per confermare la tua scelta.";
                case "GuidedTutorial65Id":
                    return "Scegliendo questa opzione, pescherai una nuova mano di sole Carte Luogo. Ciò significa che le Carte Porta e Sogno finiranno nel Limbo.";
                case "GuidedTutorial66Id":
                    return "Ora sarebbe meglio che tu non giocassi le carte che hai in mano, ti manca infatti una sola carta celeste per sbloccare la Porta onirica celeste.";
                // Steps 66 to 70 have the player discard while waiting for a light-blue card,
                // keeping the green key even though both green doors are already unlocked.
                case "GuidedTutorial67Id":
                    return "Scarta qualsiasi carta, tranne la <b>chiave verde</b>, trascinandola nel mucchio scartato.";
                case "GuidedTutorial68Id":
                    return "Anche se hai già sbloccato entrambe le Porte verdi, ricorda che le chiavi sono potenti, perciò conservala per dopo.";
                case "GuidedTutorial69Id":
                    return "Ancora nessuna carta celeste! Scarta un’altra carta.";
                case "GuidedTutorial70Id":
                    return "Finalmente! Puoi ora sbloccare la prima Porta celeste.";
                // Step 71 states that 5 of the 8 doors are unlocked at this point.
                case "GuidedTutorial71Id":
                    return "Perfetto! Adesso che hai sbloccato 5 Porte su 8, l’uscita del Labirinto non è più così lontana.";
                case "GuidedTutorial72Id":
                    return "Ad ogni modo, nel mazzo ci sono ancora molti Incubi, il che potrebbe compromettere il tuo obiettivo.";
                case "GuidedTutorial73Id":
                    return "Per aumentare le tue probabilità di sbloccare le Porte mancanti, puoi innescare una <b>Profezia</b>.";
                // Steps 73 to 81 walk through a prophecy. Discarding the green key triggers it,
                // the top 5 cards are revealed, and one is discarded while the other 4 are
                // reordered. Cards are drawn left to right, the rightmost is the one discarded,
                // and clicking the deck ends it.
                case "GuidedTutorial74Id":
                    return "Per innescare una Profezia, devi scartare una chiave.";
                case "GuidedTutorial75Id":
                    return "Scarta la <b>chiave verde</b>.";
                case "GuidedTutorial76Id":
                    return "Le Profezie ti permettono di scoprire le prime 5 carte del mazzo.";
                case "GuidedTutorial77Id":
                    return "Adesso scarta una carta e riordina le altre 4 a tuo piacimento.";
                case "GuidedTutorial78Id":
                    return "Le Carte Porta non possono essere scartate, o perderai il gioco. Gli Incubi, invece, puoi scartarli senza problemi!";
                case "GuidedTutorial79Id":
                    return "Le carte verranno pescate nell’ordine da te stabilito (da sinistra a destra). La carta che verrà scartata è l’ultima a destra.";
                case "GuidedTutorial80Id":
                    return "Dopo aver riordinato le carte, clicca sul mazzo per terminare la Profezia.";
                case "GuidedTutorial81Id":
                    return "Vai avanti e scarta questo Incubo! (Trascinalo in fondo a destra e clicca sul mazzo).";
                case "GuidedTutorial82Id":
                    return "Gioca o scarta una carta.";
                // Steps 83 to 86 show opening the discard pile in the lower-right corner and
                // closing it with the arrow in the lower left.
                case "GuidedTutorial83Id":
                    return "Puoi esaminare il contenuto del mucchio scartato ogni volta che vuoi cliccando su di esso.";
                case "GuidedTutorial84Id":
                    return "Seleziona il mucchio scartato nell’angolo in basso a destra.";
                case "GuidedTutorial85Id":
                    return "Vedere le carte scartate può rivelarsi molto utile, soprattutto quando nel mazzo rimangono solo poche carte.";
                case "GuidedTutorial86Id":
                    return "Dopo aver esaminato il mucchio scartato, clicca sulla freccia in basso a sinistra per chiudere la finestra.";
                case "GuidedTutorial87Id":
                    return "Questo è quanto. Adesso sai tutto sul gioco di base di Onirim!";
                case "GuidedTutorial88Id":
                    return "*Ricorda: quando la tua mano è completa, hai sempre due possibilità: giocare o scartare una carta.";
                // Closing steps 87 to 93 give three tips; step 91 cites 3 keys, 4 moons and 6 to 9
                // suns per colour.
                case "GuidedTutorial89Id":
                    return "Per finire, ecco tre consigli per le tue prossime partite:";
                case "GuidedTutorial90Id":
                    return "Prima di tutto, ricorda che le chiavi sono potentissime! Con esse, infatti, puoi sbarazzarti degli Incubi, sbloccare immediatamente le Porte e innescare le Profezie!";
                case "GuidedTutorial91Id":
                    return "Secondo, controlla sempre quante carte ti restano nel mazzo! Ci sono 3 chiavi, 4 lune e 6-9 soli per ogni colore. Leggi la sezione <b>Contenuto del mazzo</b> delle istruzioni per maggiori dettagli.";
                case "GuidedTutorial92Id":
                    return "Infine, se peschi una Porta durante una Profezia, puoi posizionarla in cima al mazzo se hai bisogno di rimescolarlo.";
                case "GuidedTutorial93Id":
                    return "Adesso non ti resta che fuggire dal Labirinto, in bocca al lupo!";
                // Unknown identifiers return an empty string rather than throwing, so a misspelled
                // key shows up as blank text wherever LocalizedStrings.SetString writes the
                // result.
                default:
                    return string.Empty;
            }
        }
    }
}
