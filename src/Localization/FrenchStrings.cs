/*
 * Maps a fixed set of string ids to French display text for the game's menus, options, statistics
 * screen, rulebook pages and guided tutorial. A single override, GetString, does all the work: it
 * switches on the exact id and returns a literal. There is no state, no caching and no required
 * call order. Any id not listed, including null, falls to the default branch and yields an empty
 * string rather than the base class's text. Several returned strings carry <b> markup, \n line
 * breaks or a [version] token, and the method passes all of these through unchanged.
 */
namespace Localization
{
	/// <summary>
	/// Derives from DefaultStrings and overrides its GetString, so code that holds a DefaultStrings
	/// reference can be given this instance and receive French text through that one call without
	/// any other change.
	/// </summary>
	public class FrenchStrings : DefaultStrings
	{
		/// <summary>
		/// Lookup is an exact, case-sensitive match of id against the literals below, so "playid",
		/// or "PlayId" with a trailing space, matches nothing and returns an empty string. The
		/// method reads no fields and changes nothing, so the same id always gives the same text.
		/// </summary>
		public override string GetString(string id)
		{
			// C# rejects two identical case labels at build time, so each id maps to exactly one
			// string, and adding an id that already exists fails to build instead of hiding the
			// earlier entry. Different ids may still share the same text.
			switch (id)
			{
				// Menu and button labels are stored already in upper case. The method does no case
				// conversion, so any change in casing has to be made in these literals.
				case "PlayId": return "JOUER";
				case "NewGameId": return "NOUVELLE PARTIE";
				case "ResumeGameId": return "REPRENDRE";
				case "TutorialId": return "TUTORIEL";
				case "MoreId": return "EXTRAS";
				case "StatisticsId": return "STATISTIQUES";
				case "MoreGamesId": return "PLUS DE JEUX";
				// Accented capitals such as É and È are written directly into the literals, so the
				// source file must be saved and read in an encoding that keeps them intact.
				case "CreditsId": return "CRÉDITS";
				case "RulebooksId": return "LIVRET DE RÈGLES";
				case "OptionsId": return "OPTIONS";
				case "QuitGameId": return "QUITTER LE JEU";
				case "BackId": return "RETOUR";
				case "NextId": return "SUIVANT";
				case "PreviousId": return "PRÉCÉDENT";
				case "RestartId": return "RECOMMENCER";
				case "QuitToMainId": return "RETOUR AU MENU PRINCIPAL";
				// Each language name comes back in its own language, not in French, so a language
				// picker shows the same names whichever strings class is active. Only the label
				// "Langue" itself is French.
				case "LanguageId": return "Langue";
				case "EnglishId": return "English";
				case "FrenchId": return "Français";
				case "SpanishId": return "Español";
				case "ItalianId": return "Italiano";
				case "GermanId": return "Deutsch";
				case "LossDetectionId": return "Indicateur de partie ingagnable";
				case "MusicId": return "Musique";
				case "SoundId": return "Son";
				// These four credit labels come back in English exactly as written. GetString
				// returns these literals for them and does not consult the base class.
				case "AuthorId": return "Author";
				case "ProgrammingAndDesignId": return "Programming and Design";
				case "GraphicDesignId": return "Graphic Design";
				case "DigitalExecutiveProducerId": return "Digital Executive Producer";
				// The result keeps the literal token [version] directly after the colon, with no
				// space. GetString does no substitution, so whatever displays this text must
				// replace the token, and any rewording must keep the token spelled exactly the
				// same.
				case "VersionId": return "Version:[version]";
				case "TotalPlayedId": return "Total jouée";
				case "TotalWonId": return "Total gagnée";
				case "WinningRatioId": return "Ratio de victoire";
				case "BestRemainingId": return "Meilleur restant";
				case "AverageRemainingId": return "Moyenne restant";
				// "parties" and "cartes" are bare lower-case plural nouns with no number or
				// placeholder in them. Any count shown beside them is not part of this text.
				case "GamesId": return "parties";
				case "CardsId": return "cartes";
				case "ResetId": return "Réinitialiser";
				// French typography puts a space before "?" and "!", and that space is part of the
				// literal. The text is returned verbatim, so removing the space here changes what
				// is displayed.
				case "ResetStatisticsConfirmationId": return "Êtes-vous certain de vouloir réinitialiser vos statistiques ?";
				case "TakingLossWarningId": return "Il existe une partie en cours. Si vous débutez une nouvelle partie, une défaite sera ajoutée à vos statistiques. Continuer ?";
				case "RestartTutorialWarningId": return "Êtes-vous certain de vouloir recommencer le tutoriel depuis le début ?";
				case "YouWonId": return "Vous avez gagné !";
				// The trailing ellipsis is the single Unicode character "…", not three periods, as
				// are the ones in GuidedTutorial1Id and GuidedTutorial54Id.
				case "YouLostId": return "Vous avez perdu…";
				case "BaseGameId": return "Jeu de base";
				// Rulebook entries come in pairs, MainTopicNTitleId and MainTopicNDescriptionId,
				// for N from 1 to 13 with no gaps. A number outside that range reaches the default
				// branch and yields an empty string.
				case "MainTopic1TitleId": return "Aperçu";
				case "MainTopic2TitleId": return "Composantes";
				case "MainTopic3TitleId": return "Contenu de la pioche";
				case "MainTopic4TitleId": return "Le Labyrinthe";
				case "MainTopic5TitleId": return "Découverte des portes";
				case "MainTopic6TitleId": return "Tour de jeu";
				case "MainTopic7TitleId": return "Pioche des cartes";
				case "MainTopic8TitleId": return "Prophéties";
				case "MainTopic9TitleId": return "Les Cauchemars";
				case "MainTopic10TitleId": return "Les Limbes";
				case "MainTopic11TitleId": return "Brassage de la pioche";
				case "MainTopic12TitleId": return "La Défausse";
				case "MainTopic13TitleId": return "Fin de Partie";
				// Each \n escape becomes a line break in the returned string. Two in a row, as
				// here, leave a blank line between paragraphs.
				case "MainTopic1DescriptionId": return "Vous êtes un promeneur des rêves, perdu dans un mystérieux labyrinthe…\nVotre but : trouver les huit portes oniriques !\n\nOnirim est un jeu solitaire. Vous jouez contre le jeu.";
				// Bold spans are <b>…</b> tags kept inside the text, so every edit must leave each
				// opening tag paired with its closing tag. The counts agree with other entries: 58
				// + 8 + 10 = 76 cards, the 10 Songe cards match the 10 nightmares in
				// GuidedTutorial43Id, and the 8 doors match SubTopic2DescriptionId.
				case "MainTopic2DescriptionId": return "Le jeu de base contient 76 cartes:\n\n- 58 cartes <b>Lieu</b>\n- 8 cartes <b>Porte</b>\n- 10 cartes <b>Songe</b>";
				case "MainTopic3DescriptionId": return "Voici toutes les cartes que contient le jeu de base :";
				case "MainTopic4DescriptionId": return "C'est à vous de donner forme au <b>labyrinthe</b>. À chaque fois que vous jouez une carte, cette carte est placée au bout du <b>labyrinthe</b>.\nUne seule règle doit être respectée : pour être posée, une carte ne doit avoir aucun symbole en commun avec la carte posée précédemment. Il existe trois symboles : Soleil, Lune et Clé.";
				// The run rule here matches GuidedTutorial45Id and GuidedTutorial46Id. The third
				// card of one colour finds a door. The fourth and fifth start a fresh run and do
				// nothing. The sixth completes that run and finds a second door if one of that
				// colour is still undiscovered.
				case "MainTopic5DescriptionId": return "Si la carte que vous venez de poser dans votre labyrinthe est la troisième carte consécutive d'une même couleur, vous découvrez une <b>Porte</b> de cette couleur! Cette <b>Porte</b> est prise dans la <b>pioche</b> et engendre un brassage de la <b>pioche</b>.\n\nImportant !\nLa quatrième carte d'une série de la même couleur compte comme la première carte d'une nouvelle série de cette même couleur.";
				case "MainTopic6DescriptionId": return "Une fois que votre <b>main</b> contient cinq cartes, vous avez deux choix: Soit vous placez une carte dans le <b>labyrinthe</b> ou vous défaussez une carte.";
				case "MainTopic7DescriptionId": return "Après avoir fait une action, une carte sera automatiquement piochée.\n- Une carte <b>Lieu</b> se placera dans votre <b>main</b>.\n- Une carte <b>Songe</b> déclenchera un événement qui devra être résolu immédiatement.\n- Une carte <b>Porte</b> sera tout de suite déplacée dans les <b>limbes</b>, à moins d'avoir une clé de la même couleur dans votre main. Si c'est le cas, vous avez le CHOIX de découvrir la <b>Porte</b> immédiatement en défaussant cette clé.";
				// The prophecy reveals five cards, discards one and puts four back.
				// SubTopic6DescriptionId covers a pioche holding fewer than five cards: all of
				// them are shown and one is still discarded, so with 3 revealed, 2 remain to
				// reorder.
				case "MainTopic8DescriptionId": return "Si vous défaussez une carte avec un symbole <b>clé</b>, vous déclenchez une <b>prophétie</b>.\nLors d'une <b>prophétie</b>, vous regardez les cinq premières carte de la <b>pioche</b>, les réordonner, en défaussez une et replacer les 4 cartes restantes au sommet de la pioche.";
				case "MainTopic9DescriptionId": return "Quand vous piochez une carte <b>cauchemar</b>, vous devez choisir une des quatres options :\n- Défausser toutes les cartes de votre <b>main</b> et piocher 5 cartes <b>Lieu</b>. Les cartes <b>Porte</b> et <b>Songe</b> seront placées dans les <b>limbes</b>.\n- Révéler les 5 premières cartes de la <b>pioche</b> et les défausser toutes, sauf les cartes <b>Porte</b> et <b>Songe</b>, qui seront placées dans les <b>limbes</b>.\n- Défausser une carte <b>clé</b> de votre <b>main</b>.\n- Placer une carte <b>Porte</b> déjà obtenue dans les <b>limbes</b>.";
				case "MainTopic10DescriptionId": return "Les <b>limbes</b> sont un espace temporaire pour les cartes qui seront remélangées dans la <b>pioche</b> à la fin du tour.";
				case "MainTopic11DescriptionId": return "La <b>pioche</b> est mélangée lorsque vous découvrez une <b>Porte</b> en plaçant trois cartes de la même couleur dans le <b>labyrinthe</b> ou lorsque votre <b>main</b> est pleine de cartes <b>Lieu</b> et qu'il y a des cartes dans les <b>limbes</b>.";
				case "MainTopic12DescriptionId": return "La <b>défausse</b> se trouve dans le coin en bas à droite de l'espace de jeu. Vous pouvez glisser-déposer des cartes dessus pour les défausser ou cliquer dessus pour consulter son contenu.";
				case "MainTopic13DescriptionId": return "Victoire\nVous gagnez si vous parvenez à découvrir la huitième carte <b>Porte</b>.\n\nDéfaite\nVous perdez si vous devez piocher une carte pour compléter votre <b>main</b> mais qu'il n'y a plus de carte dans la <b>pioche</b>.";
				// Sub-topic ids pair a title with a description for N from 1 to 7, in the same way
				// as the main topics.
				case "SubTopic1TitleId": return "Cartes Lieu";
				case "SubTopic2TitleId": return "Cartes Porte";
				case "SubTopic3TitleId": return "Carte Songe";
				case "SubTopic4TitleId": return "Jouer une carte";
				case "SubTopic5TitleId": return "Défausser une carte";
				case "SubTopic6TitleId": return "Important";
				case "SubTopic7TitleId": return "Prenez garde!";
				case "SubTopic1DescriptionId": return "Ces cartes représentent les <b>Lieux</b> du <b>labyrinthe</b> que vous explorerez à la recherche des <b>Portes</b> oniriques.\nC'est en jouant et en défaussant habilement ces cartes que vous pourrez obtenir les cartes <b>Porte</b> !";
				case "SubTopic2DescriptionId": return "Ces cartes représentent les 8 <b>Portes</b> oniriques et sont le but de votre quête. Pour gagner vous devez toutes les découvrir.";
				case "SubTopic3DescriptionId": return "Les cartes <b>Songe</b> affecteront votre quête de différentes façons. Dans le jeu de base, vous rencontrerez un seul type de carte <b>Songe</b> : Les cartes <b>Cauchemar</b>.\n\nLes cartes <b>Cauchemar</b> sont également mélangées parmi les cartes de la <b>pioche</b>. Piocher une de ces cartes vous obligera à choisir une pénalité, ce qui compromettra la réussite de votre aventure.";
				case "SubTopic4DescriptionId": return "Pour jouer une carte, glisser et déposer une carte de votre <b>main</b> dans le <b>labyrinthe</b>.";
				case "SubTopic5DescriptionId": return "Pour défausser une carte, glisser et déposer une carte de votre <b>main</b> dans la <b>défausse</b>.";
				case "SubTopic6DescriptionId": return "S'il reste moins de 5 cartes dans la <b>pioche</b>, toutes ces cartes seront révélées. Vous devez tout de même en défausser une et réordonner les cartes restantes.";
				case "SubTopic7DescriptionId": return "Si toutes les cartes sont des <b>Portes</b>, puisqu'il faut obligatoirement défausser une carte, vous perdez automatiquement la partie.";
				// Tutorial steps run from GuidedTutorial1Id to GuidedTutorial93Id with no gaps,
				// and an id past 93 gets an empty string. Steps 1 to 3 restate the text of
				// MainTopic1DescriptionId split into three sentences, so a change to one wording
				// needs a matching change to the other.
				case "GuidedTutorial1Id": return "Vous êtes un promeneur des rêves perdu dans un mystérieux labyrinthe…";
				case "GuidedTutorial2Id": return "Votre but : trouver les 8 portes oniriques !";
				case "GuidedTutorial3Id": return "Onirim est un jeu solitaire. Vous jouez contre le jeu.";
				case "GuidedTutorial4Id": return "Ceci est votre main. Elle contiendra toujours 5 cartes.";
				case "GuidedTutorial5Id": return "À chaque fois que vous jouerez ou défausserez des cartes votre main sera automatiquement remplie jusqu'à ce que vous en ayez 5 à nouveau.";
				case "GuidedTutorial6Id": return "Il y a 3 différents types de carte dans le jeu :\n - Lieu\n - Porte\n - Songe";
				case "GuidedTutorial7Id": return "Ceci est une carte Lieu. Chaque carte Lieu possède une couleur et un symbole.";
				case "GuidedTutorial8Id": return "Les cartes Lieu peuvent être de 4 couleurs différentes (rouge, bleue, verte, brune)\net avoir 3 symboles différents (soleil, lune, clé).";
				case "GuidedTutorial9Id": return "Ceci est la pioche. C'est ici que vous piocherez vos cartes.";
				case "GuidedTutorial10Id": return "Ceci est le Labyrinthe. C'est ici que vous jouerez des cartes pour découvrir les Portes.";
				case "GuidedTutorial11Id": return "Ceci est la défausse. C'est ici que vous défausserez les cartes que vous ne voudrez pas jouer.";
				case "GuidedTutorial12Id": return "Voici les Portes. Découvrez les 8 Portes et vous gagnerez la partie !";
				case "GuidedTutorial13Id": return "Il y a 2 façons de découvrir une Porte :\n - Jouer 3 cartes de la même couleur consécutivement dans le Labyrinthe.\n - Avoir une clé de la couleur correspondante dans votre main lorsqu'une Porte est piochée.";
				case "GuidedTutorial14Id": return "Actuellement, vous avez 3 cartes rouge dans votre main. Commencez la partie en placant un <b>soleil rouge</b> dans le Labyrinthe.";
				case "GuidedTutorial15Id": return "Génial ! Rappelez-vous qu'à chaque fois que vous jouerez une carte, vous en piocherez une automatiquement.";
				case "GuidedTutorial16Id": return "Il existe une règle d'or à savoir à propos du Labyrinthe. Vous pouvez seulement jouer une carte qui a un symbole différent de celui que vous venez de jouer.";
				case "GuidedTutorial17Id": return "Par exemple, vous ne pourrez pas jouer votre autre soleil rouge. Vous devez jouer soit une lune, soit une clé.";
				case "GuidedTutorial18Id": return "Jouez votre <b>lune rouge</b>.";
				case "GuidedTutorial19Id": return "Il ne vous manque qu'une seule carte pour découvrir une Porte. Jouez votre deuxième <b>soleil rouge</b> !";
				case "GuidedTutorial20Id": return "Vous avez découvert une Porte rouge ! La couleur de la Porte que vous découvrez sera toujours la même que les trois dernières cartes que vous avez jouées dans le Labyrinthe.";
				case "GuidedTutorial21Id": return "Après avoir découvert une Porte, la pioche est mélangée.";
				case "GuidedTutorial22Id": return "Il y a 2 Portes de chaque couleur dans le jeu : rouge, bleue, verte, brune.";
				case "GuidedTutorial23Id": return "Une fois que les 2 Portes d'une même couleur sont découvertes, jouer 3 cartes consécutivement de cette couleur occasionnera seulement un brassage de la pioche.";
				case "GuidedTutorial24Id": return "Tentez de découvrir une autre Porte.";
				case "GuidedTutorial25Id": return "Bien joué ! Maintenant essayez de découvrir une Porte verte.";
				case "GuidedTutorial26Id": return "Si vous commencez en jouant la <b>clé verte</b>, vous allez rester bloqué avec 2 soleils vert dans votre main. Essayez en jouant un <b>soleil vert</b> en premier.";
				case "GuidedTutorial27Id": return "Malheur ! Vous avez pioché un cauchemar. Dans le jeu de base d'Onirim, il a seulement un type de carte Songe: Les cauchemars.";
				// GuidedTutorial28Id and GuidedTutorial51Id both return a space followed by a
				// hyphen rather than an empty string. They are therefore distinct from an unknown
				// id, which gives string.Empty.
				case "GuidedTutorial28Id": return " -";
				case "GuidedTutorial29Id": return "Il y a 4 façons différentes de traverser un cauchemar.";
				case "GuidedTutorial30Id": return "Premièrement, vous pouvez défausser toutes les cartes de votre main.";
				case "GuidedTutorial31Id": return "Deuxièmement, vous pouvez défausser les 5 prochaines cartes de la pioche.";
				case "GuidedTutorial32Id": return "Troisièmement, si vous avez une clé en main, vous pouvez la défausser.";
				case "GuidedTutorial33Id": return "Finalement, si vous avez découvert au moins une porte, vous pouvez renvoyer une porte dans les Limbes.";
				// This is the same wording as MainTopic10DescriptionId. The two literals are
				// separate, so both must be edited together to keep the rulebook and the tutorial
				// in agreement.
				case "GuidedTutorial34Id": return "Les Limbes sont un espace temporaire pour les cartes qui seront remélangées dans la pioche à la fin du tour.";
				case "GuidedTutorial35Id": return "Utilisez cette <b>clé bleue</b> pour vous débarrasser de ce cauchemar !";
				case "GuidedTutorial36Id": return "Une fois que vous avez choisi une des 4 options, vous devez confirmer votre choix en cliquant la zone en surbrillance.";
				case "GuidedTutorial37Id": return "Sélectionnez la troisième option (clé) puis sélectionnez la <b>clé bleue</b> afin de vous débarassez de ce cauchemar.";
				case "GuidedTutorial38Id": return "Une fois le cauchemar résolu, vous piocherez automatiquement des cartes jusqu'à ce que votre main soit pleine de cartes Lieu.";
				case "GuidedTutorial39Id": return "Quand vous piochez une carte Porte, 2 scénarios peuvent se produire.";
				case "GuidedTutorial40Id": return "Si vous avez une clé dans votre main qui est de la même couleur que la porte, vous pouvez immédiatement la défausser pour débloquer cette porte !";
				case "GuidedTutorial41Id": return "Si vous n'avez pas de clé de la même couleur que cette porte, elle sera automatiquement placée dans les Limbes.";
				case "GuidedTutorial42Id": return "Une fois que votre main est pleine à nouveau, toutes les cartes dans les Limbes sont remélangées dans la pioche.";
				case "GuidedTutorial43Id": return "Dans le jeu de base il y aura 10 cauchemars mélangés dans la pioche à chaque partie. Vous pouvez voir combien il en reste dans la pioche ici.";
				case "GuidedTutorial44Id": return "Jouez le <b>soleil vert</b> pour découvrir votre troisième Porte.";
				case "GuidedTutorial45Id": return "N'oubliez pas que jouer une quatrième ou une cinquième carte de suite dans le Labyrinthe ne fera rien.";
				case "GuidedTutorial46Id": return "Par contre, jouer une sixième carte de la même couleur engendrerait une seconde découverte de Porte (si les 2 Portes de cette couleur n'ont pas déjà été découvertes).";
				case "GuidedTutorial47Id": return "Maintenant vous avez 3 cartes bleue dans les mains. Pour pouvoir toutes les jouer vous devez commencer la suite par un soleil. Utilisez cette <b>lune rouge</b> pour faire une transition.";
				case "GuidedTutorial48Id": return "Découvrez une Porte bleue.";
				case "GuidedTutorial49Id": return "La deuxième Porte verte ! Puisque vous avez une <b>clé verte</b> en main, vous pouvez découvrir la Porte à l'instant !";
				// Right zone with the key symbol opens the door using the key. GuidedTutorial52Id
				// describes the left zone, which sends the door to the Limbes; the two texts must
				// keep naming opposite sides.
				case "GuidedTutorial50Id": return "Pour débloquer la Porte avec votre clé, glissez et relâchez la carte de la Porte sur la zone à droite où se trouve le symbole de clé.";
				case "GuidedTutorial51Id": return " -";
				case "GuidedTutorial52Id": return "Si pour une raison quelconque vous ne voulez pas utiliser votre clé, vous pouvez aussi glisser la Porte sur la zone à gauche. Cela placera la Porte dans les Limbes.";
				// Returns the same text as GuidedTutorial48Id. The two are separate cases, so
				// changing one leaves the other as it was.
				case "GuidedTutorial53Id": return "Découvrez une Porte bleue.";
				case "GuidedTutorial54Id": return "Un autre cauchemar…";
				case "GuidedTutorial55Id": return "Puisque vous n'avez pas de clé cette fois, résolvez ce cauchemar avec la deuxième option.";
				case "GuidedTutorial56Id": return "Sélectionnez la deuxième option et défaussez les 5 prochaines cartes de la pioche.";
				case "GuidedTutorial57Id": return "Cliquez sur la pioche pour confirmer votre choix.";
				case "GuidedTutorial58Id": return "Toutes les cartes Lieu piochées sont placées dans la défausse.";
				case "GuidedTutorial59Id": return "Toutes les cartes Porte ou Songe sont placées dans les Limbes.";
				case "GuidedTutorial60Id": return "Souvenez-vous que les Limbes seront seulement remélangées dans la pioche une fois votre main remplie à nouveau !";
				case "GuidedTutorial61Id": return "Encore ! Oui, cela peut se produire.";
				case "GuidedTutorial62Id": return "Essayez de résoudre ce cauchemar en utilisant la première option.";
				case "GuidedTutorial63Id": return "Choisissez la première option et défaussez votre main pour traverser ce cauchemar.";
				case "GuidedTutorial64Id": return "Cliquez sur votre main pour confirmer ce choix.";
				case "GuidedTutorial65Id": return "Quand vous choisissez cette option, vous piochez une nouvelle main pleine de cartes Lieu seulement. Cela veut dire que les cartes Porte et Songe seront envoyées dans les Limbes.";
				case "GuidedTutorial66Id": return "Maintenant il serait préférable de ne pas jouer de carte de votre main puisqu'il vous faut une seule carte bleue pour découvrir cette porte.";
				case "GuidedTutorial67Id": return "Défaussez n'importe quelle carte sauf la <b>clé verte</b> en la glissant dans la défausse.";
				case "GuidedTutorial68Id": return "Même si les deux Portes verte sont découvertes, les clés sont puissantes. Conservez-la pour un usage futur.";
				case "GuidedTutorial69Id": return "Toujours aucune carte bleue ! Défaussez une autre carte.";
				case "GuidedTutorial70Id": return "Découvrez finalement la première Porte bleue.";
				case "GuidedTutorial71Id": return "Excellent ! Avec 5 Portes découvertes sur 8 vous vous rapprochez considérablement de la sortie de ce Labyrinthe.";
				case "GuidedTutorial72Id": return "Toutefois, il y a encore beaucoup de cauchemars restants dans la pioche. Ceux-ci pourraient compromettre votre objectif.";
				case "GuidedTutorial73Id": return "Afin d'augmenter vos chances de découvrir les Portes restantes vous pouvez déclencher une Prophétie.";
				case "GuidedTutorial74Id": return "Pour déclencher une Prophétie vous devez défausser une clé.";
				case "GuidedTutorial75Id": return "Défaussez votre <b>clé verte</b>.";
				case "GuidedTutorial76Id": return "Les Prophéties vous permettent de consulter les 5 cartes sur le dessus de la pioche.";
				case "GuidedTutorial77Id": return "Ensuite vous choisissez une carte qui sera défaussée et réordonnez les cartes restantes comme bon vous semble.";
				case "GuidedTutorial78Id": return "Les cartes Porte ne peuvent être défaussées car cela provoquerait une défaite immédiate. Par contre vous pouvez éliminer des cauchemars ! Comme c'est pratique ;)";
				// Cards are drawn from left to right, and the rightmost card is discarded. With
				// five revealed, positions one to four are drawn in that order and position five
				// is discarded, which is why GuidedTutorial81Id asks for the nightmare to be
				// dragged fully to the right.
				case "GuidedTutorial79Id": return "Pour finir, les cartes seront piochées dans l'ordre que vous avez décidé, de gauche à droite.\nLa dernière carte à droite sera celle défaussée.";
				case "GuidedTutorial80Id": return "Une fois les cartes ordonnées, il ne vous reste qu'à cliquer sur la pioche pour mettre fin à la Prophétie.";
				case "GuidedTutorial81Id": return "Éliminez ce cauchemar ! Glissez-le complètement à droite et cliquez sur la pioche.";
				case "GuidedTutorial82Id": return "Jouez ou défaussez une carte.";
				case "GuidedTutorial83Id": return "À tout moment dans votre partie vous pouvez consulter le contenu de la défausse en cliquant dessus.";
				case "GuidedTutorial84Id": return "Cliquez sur la défausse qui se trouve dans le coin en bas à droite.";
				case "GuidedTutorial85Id": return "Consulter le contenu de la défausse peut s'avérer fort utile, particulièrement quand il ne reste plus beaucoup de cartes dans la pioche.";
				case "GuidedTutorial86Id": return "Quand vous avez terminé d'examiner la défausse, cliquez sur la flèche en bas à gauche de la fenêtre.";
				case "GuidedTutorial87Id": return "Voilà tout ce que vous devez savoir à propos du jeu de base !";
				case "GuidedTutorial88Id": return "Rappelez-vous qu'à chaque fois que votre main est pleine vous avez 2 options : jouer ou défausser une carte.";
				case "GuidedTutorial89Id": return "Pour finir, voici 3 derniers conseils pour vos parties futures !";
				case "GuidedTutorial90Id": return "Premièrement, n'oubliez pas que les clés sont extrêmement puissantes ! Avec elles, vous pouvez résoudre des cauchemars, découvrir des Portes directement et déclencher des Prophéties !";
				// The per-colour counts fit MainTopic2DescriptionId: 4 colours × (3 keys + 4
				// moons) = 28 of the 58 Lieu cards, which leaves 30 suns. Spread over 4 colours,
				// that is between 6 and 9 suns each.
				case "GuidedTutorial91Id": return "Deuxièmement, connaissez combien de copies de chaque sorte de carte il reste dans la pioche. Chaque couleur a 3 clés, 4 lunes et de 6 à 9 soleils. Consultez la section <b>Contenu de la pioche</b> dans le livret de règles pour plus de détails.";
				case "GuidedTutorial92Id": return "Finalement, lors d'une Prophétie, si l'une des cartes révélées est une Porte, vous pouvez la placer en premier pour provoquer un brassage de la pioche.";
				case "GuidedTutorial93Id": return "Maintenant, échappez-vous de ce Labyrinthe ! Bonne chance !";
				// Unlisted ids, and null, which matches no case label, land here and return
				// string.Empty without calling base.GetString. Any id the base class handles but
				// this switch lacks therefore shows as blank in French rather than in the base
				// text.
				default: return string.Empty;
			}
		}
	}
}
