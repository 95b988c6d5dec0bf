/*
 * Shows a task description for the current scene, in the language code stored in PlayerPrefs,
 * inside a full-screen box with a matching voice clip, and closes it on the first click or touch
 * more than two seconds after it opened. Start looks up the "biale" object and calls initGui,
 * which shows that object, rebuilds the translation table, records the opening time and plays the
 * clip. OnGUI then draws the scene's text, looked up by scene name and wrapped by multiline, for
 * as long as guivisible stays true. Update waits out the two-second gate and then calls HideBiale,
 * which stops the audio and disables the GUIText, "biale" and the collider. The GUIText's enabled
 * flag works as the open or closed state that Update checks on every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TextLanguage : MonoBehaviour
{
	private float starttime;
	/// <summary>
	/// Set to Time.time by initGui. Update ignores clicks and touches until more than 2 seconds
	/// have passed since then, so the box stays up for at least that long.
	/// </summary>
	private float finishTime;
	/// <summary>
	/// Cached by Start and activated by initGui. HideBiale deactivates the object through a fresh
	/// lookup and does not use this field.
	/// </summary>
	private GameObject biale;
	/// <summary>
	/// Maps scene names to task text for one language at a time. inittexts rebuilds it on every
	/// initGui call.
	/// </summary>
	Dictionary<string, string> translations = new Dictionary<string, string>();
	string [] texts=new string[40];
	float native_width = 1280;
	float native_height = 720;
	/// <summary>
	/// Gates all drawing in OnGUI. initGui sets it to true. HideBiale sets it to false only when
	/// the object has a BoxCollider2D.
	/// </summary>
	bool guivisible=true;


	/// <summary>
	/// Fills translations for the language stored in PlayerPrefs. Keys must equal scene names
	/// exactly, because taskText looks them up with Application.loadedLevelName. An unknown or
	/// unset language code adds no keys, and the box then shows no task text.
	/// </summary>
	void inittexts(){
		// Dictionary.Add throws ArgumentException for a key that is already present. Without this
		// Clear, a second initGui call would throw at the first Add and the table would not be
		// rebuilt.
		translations.Clear();
		// Each block makes its own PlayerPrefs read and compares the code exactly and
		// case-sensitively, so "PL" or "en-US" match no block. Only one block can match in a call,
		// so no key is added twice. Each of the eight blocks adds the same 23 keys: scene1 to
		// scene22 plus scene14_part2.
		if(getCurrentLanguage()=="pl"){
		translations.Add("scene1","Jest lato. Posprzątaj pokój i ubierz się w odpowiednie rzeczy by pojechać z rodzicami do ZOO. Pamiętaj by założyć czapkę z daszkiem, która ochroni głowę przed słońcem.");
		// The key exists, so taskText finds it and passes "" to multiline, which returns " ". For
		// scene2 the box therefore shows only a leading newline and a space, with no task text.
		translations.Add("scene2","");
		translations.Add("scene3","Kup bilet dla siebie oraz rodziców i wejdź do ZOO.");
		translations.Add("scene4","Umieść zwierzęta na odpowiednich wybiegach lub w terrarium.");
		translations.Add("scene5","Nalej wodę do zbiornika. Następnie przenieś do niego hipopotamy i nakarm je.");
		
		translations.Add("scene6","Foki są głodne i chcą się pobawić. Nakarm je rybami. Szarej foce do zabawy daj żółto-niebieską piłkę a czarnej foce piłkę biało-czerwoną.");
		translations.Add("scene7","Odgródź oba wybiegi wbijając pale w odpowiednie miejsca i rozciągając siatkę. Następnie przenieś wszystkie dziki do lewego wybiegu by nie zostały stratowane przez żubra.");
		translations.Add("scene8","Pomóż ptakom dostać się do swoich klatek. Później nakarm je i zrób im zdjęcie.");
		translations.Add("scene9","Wąż i jaszczurka nie mają gdzie mieszkać i jest im zimno. Przygotuj dla nich pomieszczenia.");
		translations.Add("scene10","Małe pandy są głodne i nieszczęśliwe. Nakarm je i pogłaskaj.");
		translations.Add("scene11","Zrób prysznic dużemu słoniowi. Następnie pozbieraj odchody do wózka i nakarm małe słoniątko.");
		translations.Add("scene12","Delfiny bardzo lubią się bawić. Daj im przedmioty, o których pomyślą a po każdej sztuczce nagrodź rybą.");
		translations.Add("scene13","Zbuduj most pomiędzy drzewami, powieś huśtawkę z opony i łańcucha oraz drabinki na miejscach zaznaczonych krzyżykami. Następnie umieść na nich małpy.");
		translations.Add("scene14","Odbuduj osiołkom domek zniszczony przez wichurę. W tym celu przetnij deski i przybij je gwoździami do domku.");
		// This is the only key that does not follow the sceneN pattern. It is looked up only when
		// the loaded scene has exactly this name.
		translations.Add("scene14_part2","Osiołek jest głodny. Przenieś widłami siano do paśnika a następnie zaprowadź osiołka do korytka");
		translations.Add("scene15","Jedna zebra jest brudna. Umyj ją by poprawić jej humor. Pamiętaj by dobrze namydlić gąbkę.");
		translations.Add("scene16","Wyłów małe i średnie rybki by się wzajemnie nie pozjadały. Złowione rybki wrzuć do odpowiednio dużego zbiornika.");
		translations.Add("scene17","Zbuduj gniazdo dla małych sówek i przenieś je do niego. W tym celu wykorzystaj gałęzie, liście oraz mech. Następnie wykop z ziemi dżdżownice i nakarm nimi małe sówki.");
		translations.Add("scene18","Żółwie są bardzo głodne ale chowają się w skorupach przed szczekającymi pieskami. Zabierz pieski a następnie nakarm żółwie właściwym jedzeniem.");
		translations.Add("scene19","Przygotuj kucyka do jazdy. Pamiętaj by wyczesać mu grzywę i oczyścić sierść. Następnie przejedź na nim trzy okrążenia dając mu po każdym okrążeniu nagrodę oraz picie.");
		translations.Add("scene20","Napraw wózek dostawczy, załaduj na niego jedzenie i zawieź je króliczkom.");
		translations.Add("scene21","Zbliża się godzina zamknięcia ZOO. Znajdź wyjście by wrócić do domu.");
		translations.Add("scene22","Pościel łóżko, przebierz się w piżamę i pójdź spać.");
	}



		if(getCurrentLanguage()=="en"){
			translations.Add("scene1","Summer. Clean your room and get dressed to go with your parents to the zoo. Don’t forget about a hat to protect yourself from the sun.");
			translations.Add("scene2","");
			translations.Add("scene3","Buy tickets to the zoo for yourself and your parents.");
			translations.Add("scene4","Put the animals in the right paddock or terrarium.");
			translations.Add("scene5","Pour water into the tank, then take it to the hippopotamuses and feed them.");
			
			translations.Add("scene6","The seals are hungry and want to play. Feed them with some fish. Give the grey seal the yellow and blue ball to play with, and give the black seal the white and red ball.");
			translations.Add("scene7","Put fences around both paddocks by driving posts into the right places and unrolling the net. Next, bring all the wild boars to the left paddock, so they aren’t run over by the bison.");
			translations.Add("scene8","Help the birds get into their cages. Then feed them and take their picture.");
			translations.Add("scene9","The snake and lizard don’t have a place to live, and they’re getting cold. Prepare some rooms for them.");
			translations.Add("scene10","The little panda bears are hungry and sad. Feed them and pet them.");
			translations.Add("scene11","Give the big elephant a shower. Next, put the waste in the cart and feed the little elephant.");
			translations.Add("scene12","Dolphins love to play. Give them the objects they’re thinking of, then reward them with a fish after every trick.");
			translations.Add("scene13","Build a bridge between the trees, then hang up a swing with a tire and chains as well as ladders in the places marked with crosses. Next, put the monkeys on them.");
			translations.Add("scene14","Rebuild the donkey house destroyed by the wind. Cut some boards and nail them to the house.");
			translations.Add("scene14_part2","The donkey is hungry. Use the fork to bring some hay to the pasture, then lead the donkey to the trough.");
			translations.Add("scene15","One of the zebras is dirty. Wash her to make her feel better. Don’t forget to put a lot of soap on the sponge.");
			translations.Add("scene16","Take out the small and medium-size fish so they don’t eat each other. Put the fish into a tank of the right size.");
			translations.Add("scene17","Build a nest for the small owls, then put the owls in the next/ Use branches, leaves and moss. Next, dig up some worms and feed them to the little owls.");
			translations.Add("scene18","The turtles are very hungry, but they are tucked into their shells hiding from the barking dogs. Take the dogs away, then feed the turtles using the right food.");
			translations.Add("scene19","Get the pony ready for a ride. Remember to brush his mane and clean his hair. Next, ride him three times around the circle, and after every circle give him a reward and something to drink.");
			translations.Add("scene20","Fix the delivery cart, put some food on it and deliver it to the rabbits.");
			translations.Add("scene21","It’s time for the zoo to close. Find the exit and go home.");
			translations.Add("scene22","Make the bed, put some pyjamas on and go to sleep.");
		}


		if(getCurrentLanguage()=="fr"){
			translations.Add("scene1","C’est l’été. Range ta chambre et habille-toi pour aller avec tes parents au zoo. N’oublie pas de mettre la casquette pour te protéger du soleil.");
			translations.Add("scene2","");
			translations.Add("scene3","Achète les billets pour tes patents et toi et entre dans le zoo.");
			translations.Add("scene4","Place les animaux dans les parcs ou dans le terrarium.");
			translations.Add("scene5","Mets l’eau dans le réservoir. Puis, places-y les hippopotames et donne-leur à manger.");
			
			translations.Add("scene6","Les phoques ont faim et veulent jouer. Donne-leur du poisson à manger. Donne au phoque gris une balle jaune-bleue, et au phoque noir une balle blanc-noire.");
			translations.Add("scene7","Fais la séparation de deux pistes en mettant les poteaux dans les bons endroits et étends le grillage. Puis, place tous les sangliers dans le parc à gauche pour qu’ils ne soient pas piétinés par le bison.");
			translations.Add("scene8","Aide les oiseaux à arriver dans les cages. Donne-leur à manger et prends-les en photo.");
			translations.Add("scene9","Le serpent et le lézard n’ont pas de maison et ils ont froid. Prépare une place pour eux.");
			translations.Add("scene10","Les petits pandas ont faim et sont tristes. Donne-leur à manger et caresse-les.");
			translations.Add("scene11","Donne la douche au grand éléphant. Ensuite, ramasse les excréments dans le chariot et donne à manger au bébé éléphant.");
			translations.Add("scene12","Les dauphins aiment jouer. Donne-leur des objets auxquels ils pensent et après chaque ruse, récompense-les avec du poisson.");
			translations.Add("scene13","Construis un pont entre les arbres, accroche la balançoire faite du pneu et de la chaîne et de l’échelle sur les croix mentionnées. Puis, place sur la balançoire les singes.");
			translations.Add("scene14","Reconstruis la maison des ânes démolie lors d’une tempête. Pour ceci, coupe les planches et accroche-les à la maison.");
			translations.Add("scene14_part2","L’âne a faim. Déplace avec la fourche le foin, puis amène l’âne au mangeoire.");
			translations.Add("scene15","Un zèbre n’est pas propre. Lave-le pour le mettre de bonne humeur. N’oublie pas de bien savonner l’éponge.");
			translations.Add("scene16","Repêche les petites et les moyens poissons pour qu’ils ne se mangent pas entre eux. Mets les poissons repêchés dans un grand bocal.");
			translations.Add("scene17","Fais un nid pour les petits hiboux et place les dedans. Pour ceci, utilise les branches, les feuilles et la mousse. Puis, creuse dans la terre pour trouver les vers de terre et donne les à manger aux hiboux.");
			translations.Add("scene18","Tes tortues ont très faim, mais elles se cachent dans les carapaces pour se protéger contre les aboiements des chiens. Mets les chiens à l’abri et donne à manger aux tortues.");
			translations.Add("scene19","Prépare le poney pour le monter. N’oublie pas de le brosser avant. Ensuite, fais les trois tours sur son dos. N’oublie pas de le recomposer avec la nourriture et donne-lui à boire.");
			translations.Add("scene20","Répare le chariot, charge la nourriture et donne-le aux lapins.");
			translations.Add("scene21","L’heure de la fermeture du zoo s’approche. Trouve la sortie et rentre à la maison.");
			translations.Add("scene22","Fais ton lit, mets ton pyjama et va te coucher.");
		}


		
		if(getCurrentLanguage()=="it"){
			translations.Add("scene1","È estate. Metti in ordine la tua camera ed indossa i vestiti giusti per andare con i genitori allo ZOO. Ricordati di portare un berretto per proteggere la testa contro il sole.");
			translations.Add("scene2","");
			translations.Add("scene3","Compra i biglietti per te e per i genitori ed entra allo ZOO.");
			translations.Add("scene4","Metti gli animali nei recinti giusti o nel terrario.");
			translations.Add("scene5","Riempi il serbatoio con l’acqua. Poi ci trasferisci gli ippopotami e nutriscili.");
			
			translations.Add("scene6","Le foche hanno fame e vogliono giocare. Nutriscile con i pesci. Dai un pallone giallo-verde alla foca griggia ed un pallone bianco-rosso alla foca nera.");
			translations.Add("scene7","Separa gli entrambi recinti conficcando i pali nei posti giusti e distendendo la rete. Poi metti tutti i cinghiali al recinto sinistro perché non siano calpestati dal bisonte.");
			translations.Add("scene8","Aiuta gli uccelli a raggiungere le loro gabbie. Poi nutriscili e scattane una foto.");
			translations.Add("scene9","Serpente e lucertola non hanno dove abitare e gli fa freddo. Prepara i posti per loro.");
			translations.Add("scene10","Piccole pande hanno fame e sono infelici. Nutrisci e accarezzale.");
			translations.Add("scene11","Fai la doccia all’elefante grande. Poi raccogli i suoi escrementi in un carello e nutrisci l’elefantino.");
			translations.Add("scene12","I delfini vogliono giocare. Dagli gli oggetti di cui pensano e dopo ogni trick premiali con un pesce.");
			translations.Add("scene13","Costruisci un ponte tra gli alberi, appendi un dondolo fatto da pneumatico e catena, una scalina nei posti segnati con una croce. Poi ci metti le scimmie.");
			translations.Add("scene14","Ricostruisci all’asino la casetta rovinata dalla burrasca. A questo fine taglia le assi e fissale con i chiodi alla casetta.");
			translations.Add("scene14_part2","L’asino ha fame. Usando il forcone porta il fieno alla mangiatoia e poi accompagnaci l’asino.");
			translations.Add("scene15","Una zebra è sporca. Lavala per migliorarle l’umore. Ricordati di saponare bene la spugna.");
			translations.Add("scene16","Ripesca i pesci piccoli e medi perchè non si mangino. I pesci ripescati metti in un serbatoio abbastanza grande.");
			translations.Add("scene17","Costruisci un nido ai piccoli gufi e metticeli. Usa rami, foglie e muschio. Poi scava i lombrichi dal suolo e dalli ai piccoli gufi da mangiare.");
			translations.Add("scene18","Le tartarughe hanno molta fame ma si nascondono nelle corazze contro i canini latranti. Porta via i canini e nutrisci le tartarughe con il cibo giusto.");
			translations.Add("scene19","Prepara il pony all’equitazione. Ricordati di pettinargli la criniera e di pulirgli il pelo. Poi vai con lui per tre giri, premiandolo dopo ogni giro e dandogli da bere.");
			translations.Add("scene20","Ripara il carello, caricalo con il cibo e portalo ai coniglietti.");
			translations.Add("scene21","Sta arrivando l’ora di chiudere lo ZOO. Trova l’uscita e vai a casa.");
			translations.Add("scene22","Fai il letto, mettiti il pigiama e vai a dormire.");
		}


		
		if(getCurrentLanguage()=="es"){
			translations.Add("scene1","Estamos de verano. Ordena tu habitación y vístete adecuadamente para salir con tus padres de excursión al zoo. No olvides ponerte una gorra que te proteja del sol.");
			translations.Add("scene2","");
			translations.Add("scene3","Compra una entrada para tus padres y tú, y después entra en el zoológico.");
			translations.Add("scene4","Coloca a los animales en los fosos o terrarios correspondientes.");
			translations.Add("scene5","Echa el agua al depósito y luego, coloca los hipopótamos dentro y dales de comer.");
			
			translations.Add("scene6","Las focas tienen hambre y quieren jugar. Dales peces para comer. Para jugar, dale a la foca gris la pelota amarilla y azul, y a la foca negra, la pelota blanca y roja.");
			translations.Add("scene7","Separa los dos focos uno del otro, clava los palos en los lugares adecuados y extiende la red. Después, mueve a todos los jabalíes al foso de la izquierda para que no les atropelle el bisonte.");
			translations.Add("scene8","Ayúda a los pájaros a llegar a sus jaulas. Después dales de comer y hazles una foto.");
			translations.Add("scene9","La serpiente y la lagartija no tienen casa y están pasando frío. Prepárales las habitaciones.");
			translations.Add("scene10","Los pequeños pandas tienen hambre y están tristes. Dales de comer y acarícialos.");
			translations.Add("scene11","Ducha al elefante. Luego recoge los excrementos, colócalos en los carritos y dale de comer al pequeño elefantito.");
			translations.Add("scene12","A los delfines les gusta mucho jugar. Entrégales objetos para jugar y por cada truco hecho, premia a cada uno con un pez.");
			translations.Add("scene13","Construye un puente entre los árboles, instala el columpio hecho con un neumático , cadenas y escalera, enganchándolo a los lugares marcados con cruces. Al final coloca allí a los monos.");
			translations.Add("scene14","Reconstruye la casita de los burritos porque ha sido destruida durante la tormenta. Hazlo cortando en piezas las tablas de madera y después clávalas a la casita.");
			translations.Add("scene14_part2","El burrito está pasando hambre. Mueve el heno con las horcas al comedero y acompaña al burrito para allá.");
			// The two spaces after "ánimo." make Split produce an empty word. multiline treats it
			// as a word of length 0, so it can fall under the short-word rule and start a line
			// that holds only a space.
			translations.Add("scene15","Una de las cebras está sucia. Lávala para levantarle el ánimo.  Recuerda que tienes que enjabonar bien la esponja.");
			translations.Add("scene16","Pesca los peces pequeños y medianos para que no se devoren unos a otros. Los que hayas pescado, mételos en el depósito grande.");
			translations.Add("scene17","Construye un nido para las pequeñas lechuzas y para moverlas allí. Usa los ramos, las hojas y el musgo. Luego saca a las lombrices del debajo de la tierra para dar de comer a las pequeñas lechuzas.");
			translations.Add("scene18","Las tortugas tienen mucha hambre  pero se están recubriendo bajo los caparazones para esconderse de los perros que están ladrando. Mueve a los perritos y luego dales de comer a las tortugas echándoles la comida apropiada.");
			translations.Add("scene19","Prepara al poney para la excursión. No te olvides de peinarle la crin y de limpiarle el pelaje.  Después llévale a hacer tres rondas, y dale un premio y la bebida una vez acabada cada una de ellas.");
			translations.Add("scene20","Arregla el carrito, cárgalo con comida y llévaselo a los conejitos.");
			translations.Add("scene21","Está llegando la hora del cierre del zoológico. Busca la salida y vete a casa");
			translations.Add("scene22","Haz la cama, ponte el pijama y acuéstate.");
		}
		
		
		
		if(getCurrentLanguage()=="ru"){
			translations.Add("scene1","Пришло лето. Уберитесь в комнате и соответственно оденьтесь, чтобы поехать с родителями в Зоопарк. Помните о головном уборе, чтобы защитить голову от перегрева.");
			translations.Add("scene2","");
			translations.Add("scene3","Купите билет для себя и родителей и пройдите в Зоопарк.");
			translations.Add("scene4","Поместите животных в соответствующие вольеры и террариумы.");
			translations.Add("scene5","Наполните водоем водой. Затем переместите туда бегемотов и покормите их.");
			
			translations.Add("scene6","Тюлени голодные и хотят поиграть. Покормите их рыбой. Серому тюленю для игры дайте желто-синий мяч, а черному тюленю - красно-белый мячик.");
			translations.Add("scene7","Отгородите оба вольера, устанавливая столбы в соответствующие места и натягивая сетку. Затем перенести всех диких животных в левый вольер, чтобы их не растоптали зубры.");
			translations.Add("scene8","Помогите птицам добраться до своих клеток. После этого покормите их и сфотографируйте.");
			translations.Add("scene9","Змее и ящерице негде жить и им холодно. Приготовьте для них помещения.");
			translations.Add("scene10","Маленькие панды голодные и несчастные. Покормите их и погладьте.");
			translations.Add("scene11","Сделайте душ большому слону. Затем соберите на тачку отходы и покормите маленького слоненка.");
			translations.Add("scene12","Дельфины очень любят играть. Дайте им предметы, о которых они думают, а после каждого трюка наградите их рыбой.");
			translations.Add("scene13","Постройте мост между деревьями, повесьте качели из колес и цепи, установите лестницы в местах, обозначенных крестиками. Затем поместите на них обезьян.");
			translations.Add("scene14","Отремонтируйте домик для осликов, разрушенный ураганом. Для этого разрежьте доски и прибейте их гвоздями к домику.");
			translations.Add("scene14_part2","Ослик очень голоден. Переместите вилами сено на пастбище, а затем приведите ослика к корыту");
			translations.Add("scene15","Одна зебра очень грязная. Вымойте ее, чтобы поднять ей настроение. Не забудьте хорошо намылить мочалку.");
			translations.Add("scene16","Выловите маленькие и средние рыбки, чтобы они не съели друг друга. Выловленные рыбки запустите в соответствующий большой водоем.");
			translations.Add("scene17","Постройте гнездо для маленьких совят и перенесите их туда. Для этого используйте ветки, листья и мох. Затем накопайте червей и покормите ими маленьких совят.");
			translations.Add("scene18","Черепахи очень голодные, но они прячутся в своих панцирях из-за лая собак. Заберите собак, затем покормите черепах соответствующей едой.");
			translations.Add("scene19","Подготовьте пони для прогулки. Не забудьте расчесать ему гриву и очистить шерсть. Затем покатайтесь на нем верхом три круга, давая ему после каждого круга награду и питье.");
			translations.Add("scene20","Почините тачку, загрузите ее едой и отвезите кроликам.");
			translations.Add("scene21","Приближается время закрытия Зоопарка. Найдите выход и возвращайтесь домой.");
			translations.Add("scene22","Постель, кровать, переоденьтесь в пижаму и ложитесь спать.");
		}

		
		if(getCurrentLanguage()=="de"){
			translations.Add("scene1","Es ist Sommer. Räume Dein Zimmer auf und ziehe die richtigen Kleider an, um mit Deinen Eltern in den Zoo zu fahren. Denke daran, Deine Kappe anzuziehen, um Deinen Kopf vor der Sonne zu schützen.");
			translations.Add("scene2","");
			translations.Add("scene3","Kaufe die Eintrittskarte für Deine Eltern und für Dich und gehe in den Zoo herein.");
			translations.Add("scene4","Stelle die Tiere in die richtigen Gehege oder Terrarien.");
			translations.Add("scene5","Gieße das Wasser in den Behälter. Dann bringe die Nilpferde rüber und füttere sie.");
			
			translations.Add("scene6","Die Robben sind hungrig und wollen spielen. Füttere sie mit Fischen. Gib der grauen Robbe den blau-gelben Ball und der schwarzen Robbe den rot-weißen Ball zum Spielen.");
			translations.Add("scene7","Trenne beide Gehege ab. Schlage dafür Pfähle in die entsprechenden Stellen ein und dehne das Netz aus. Bringe danach alle Wildschweine in das linke Gehege, damit sie nicht vom Wisent zertrampelt werden.");
			translations.Add("scene8","Hilf den Vögeln, in die richtigen Käfige zu gelangen. Füttere sie anschließend und mache ein Foto von ihnen.");
			translations.Add("scene9","Die Schlange und Eidechse haben kein Zuhause und ihnen ist kalt. Bereite Räume für sie vor.");
			translations.Add("scene10","Die kleinen Pandas sind hungrig und unglücklich. Füttere und streichle sie.");
			translations.Add("scene11","Dusche den großen Elefanten und sammle dann die Exkremente mit dem Schubkarren ein. Füttere anschließend den kleinen Elefanten.");
			translations.Add("scene12","Delfine spielen sehr gerne. Gib ihnen die Gegenstände, an die sie denken, und belohne sie nach jedem Trick mit Fisch.");
			translations.Add("scene13","Baue eine Brücke zwischen den Bäumen, hänge eine Schaukel aus einem Reifen und einer Kette sowie Leitern an die mit Kreuzen markierten Stellen. Dann bringe die Affen herüber.");
			translations.Add("scene14","Baue für den Esel sein Häuschen wieder auf, das durch den Sturm zerstört wurde. Säge dazu Bretter durch und schlage sie mit Nägeln an das Häuschen.");
			translations.Add("scene14_part2","Der Esel ist hungrig. Bringe mit der Gabel Heu in den Futtertrog und führe dann den Esel zum Trog.");
			translations.Add("scene15","Ein Zebra ist schmutzig. Wasche es, um ihm die Laune zu verbessern. Denke daran, den Schwamm gut einzuseifen.");
			translations.Add("scene16","Fange kleine und mittlere Fische, damit sie sich nicht gegenseitig aufessen. Wirf die gefangenen Fische in ein entsprechend großes Becken.");
			translations.Add("scene17","Baue ein Nest für die kleinen Eulen und bringe sie dorthin. Benutze dafür Zweige, Blätter und Moos. Grabe dann Regenwürmer aus der Erde aus und verfüttere sie an die kleinen Eulen.");
			translations.Add("scene18","Die Schildkröten sind sehr hungrig, aber sie verstecken sich in ihren Schildkrötenpanzern vor den bellenden Hunden. Nimm die Hunde weg und füttere die Schildkröten mit dem entsprechenden Futter.");
			translations.Add("scene19","Bereite das Pony zum Reiten vor. Denke daran, ihm die Mähne zu kämmen und das Fell zu reinigen. Dann reite drei Runden auf ihm. Gib ihm nach jeder Runde eine Belohnung und etwas zum Trinken.");
			translations.Add("scene20","Repariere den Lieferwagen, belade ihn mit dem Essen und bringe es zu den Kaninchen.");
			translations.Add("scene21","Gleich wird der Zoo geschlossen. Finde den Ausgang und gehe nach Hause.");
			translations.Add("scene22","Mache Dein Bett, ziehe Deinen Schlafanzug an und gehe schlafen.");
		}

		
		if(getCurrentLanguage()=="pt"){
			translations.Add("scene1","Estamos no verão. Arrume seu quarto e vista as roupas adequadas para fazer um passeio ao Zoo com seus pais. Não se esqueça do boné para proteger a cabeça.");
			translations.Add("scene2","");
			translations.Add("scene3","Compre bilhetes para si e para seus pais e entre no zoológico.");
			translations.Add("scene4","Coloque os animais nos respectivos recintos ou no terrário.");
			translations.Add("scene5","Despeje água no tanque. Em seguida, coloque e alimente os hipopótamos.");
			
			translations.Add("scene6","As focas estão com fome e querem brincar. Alimente as focas com peixes. Para brincar, dê a bola amarelo-azul à foca cinza e a bola branco-vermelha à foca preta.");
			translations.Add("scene7","Separe os dois recintos com as estacas colocadas nos lugares apropriados e com a rede estendida. Em seguida, coloque todos os javalis no recinto à esquerda para protegê-los do bisão.");
			translations.Add("scene8","Ajude as aves chegar a suas gaiolas. Em seguida, alimente e fotografe as aves.");
			translations.Add("scene9","Não há moradias para a cobra e o lagarto. Eles estão com frio. Prepare os recintos para eles.");
			translations.Add("scene10","Pequenos pandas estão infelizes e com fome. Alimente e afague os pandas.");
			translations.Add("scene11","Dê banho em elefante grande. Em seguida, apanhe o esterco e coloque no carrinho. Alimente o bebê elefante.");
			translations.Add("scene12","Os golfinhos adoram brincar. Distribua os objetos, nos quais pensam e premie com peixe após cada truque.");
			translations.Add("scene13","Nos lugares marcados com cruzes, construa uma ponte entre as árvores, pendure o balanço feito de pneu e corrente, bem como uma escada. Em seguida, coloque os macacos.");
			translations.Add("scene14","Conserte a casa dos burrinhos destruída pela tempestade. Para fazer isso, corte as tábuas e fixe-as com pregos na casa.");
			translations.Add("scene14_part2","O burrinho está com fome. Usando a forquilha, coloque o feno no alimentador e, em seguida, leve o burrinho para o cocho.");
			translations.Add("scene15","Uma das zebras está suja. Dê banho nela para melhorar seu bem-estar. Lembre-se de colocar bastante sabão na esponja.");
			translations.Add("scene16","Retire os peixes pequenos e médios para que não se devorem mutuamente. Coloque os peixes apanhados no tanque suficiente grande.");
			translations.Add("scene17","Construa um ninho para as corujinhas. Coloque as aves no ninho. Na construção use ramos, folhas e musgo. Em seguida, tire as minhocas da terra e alimente as corujinhas.");
			translations.Add("scene18","Os jabutis estão com muita fome, mas permanecem recolhidos dentro dos cascos com medo dos cães. Retire os cachorros e, em seguida, alimente os jabutis com o alimento certo.");
			translations.Add("scene19","Prepare um pônei para montar. Lembre-se de limpar o pônei e pentear sua crina. Em seguida, monte o pônei e dê três voltas. Após cada volta dê a ele água para beber e presenteia o pônei com um brinde.");
			translations.Add("scene20","Conserte o carrinho de carga. Coloque a comida e leve para os coelhos.");
			translations.Add("scene21","Chegou a hora de fechar o Zoo. Encontre a saída e vá para casa.");
			translations.Add("scene22","Prepare a cama, coloque o pijama e vá dormir.");
		}

	}

	/// <summary>
	/// Word-wraps text by putting "\n" before a word that would push the line past maxlength.
	/// lineLength counts only word characters, not the space added after each word, so a visible
	/// line can run longer than maxlength. Example with maxlength 29 and 5-letter words: after five
	/// words lineLength is 25, and the sixth gives 30, which is over 29, so the sixth starts a new
	/// line. The first line is then 25 letters plus 5 spaces, 30 characters.
	/// </summary>
	string multiline(string text, int maxlength){
				// Split(' ') keeps empty entries where spaces repeat. An empty input gives a
				// single empty word.
				string [] words=text.Split(' ');
				string res=string.Empty;
				int lineLength=0;
				for(int j=0; j < words.Length; j++){
						// lineLength==0 admits the first word of every line whatever its length. A
						// word longer than maxlength therefore sits alone on an overlong line and
						// is never split or dropped.
						if(lineLength==0 || lineLength+words[j].Length <= maxlength){
							// A short word (3 characters or fewer) is pushed to the next line when
							// it and the word after it would not both fit. Short words then stay
							// with the word that follows them. Example with maxlength 29:
							// lineLength 22, "do" then "parents" gives 22+2+7=31, which is over
							// 29, so "do" starts a new line. At lineLength 20 the sum is 29, so
							// "do" stays on the current line.
							if( lineLength != 0 && words[j].Length <= 3 && j+1<words.Length &&lineLength+words[j].Length+words[j+1].Length > maxlength){
									res+="\n"+words[j]+" ";
									lineLength=words[j].Length;
							}else{
									res+=words[j]+" ";
									lineLength+=words[j].Length;
							}
						}else{
							// The word does not fit, so it starts a new line and lineLength
							// restarts at its length.
							res+="\n"+words[j]+" ";
							lineLength=words[j].Length;
						}
				}
				// Every word is followed by a space, so the result always ends with a trailing
				// space. For "" the result is " ". Breaks always come before a word, so the text
				// never ends with "\n".
				return res;
	}

	/// <summary>
	/// Opens the task box for the current scene. Start calls it once, and because it is public it
	/// can also be called to reopen the box. Each call reads the language setting again, resets the
	/// timer and plays the clip from the start.
	/// </summary>
	public void initGui(){
		// Requires Start to have found "biale" first. The field is null before that.
		biale.SetActive(true);
		// GetComponent by type name returns null when there is no GUIText. The method then returns
		// with "biale" already shown, but with no texts, timer or audio set.
		GUIText gui = (GUIText)GetComponent ("GUIText");
		if (gui == null) {return;}
		gui.text = string.Empty;
		// Enabling the GUIText reopens Update's handling, which returns early while the component
		// is disabled.
		gui.enabled = true;
		// Starts the 2-second gate. For example, at Time.time 10.0 input is accepted only once
		// Time.time is above 12.0.
		finishTime=Time.time; 
		// The dictionary is rebuilt here and not in Start, so a language changed in PlayerPrefs
		// takes effect on the next initGui call.
		inittexts();
		starttime=Time.time;       	
		// The GUIText never carries the message. The box text is drawn in OnGUI, and Update blanks
		// this text on every frame anyway.
		gui.text=string.Empty;
		// The clip is chosen by the same pair as the text, the language code and the scene name,
		// so the voice-over matches the drawn task.
		AudioClip clip = LanguagePackSingleton.findClip(getCurrentLanguage(),Application.loadedLevelName);
		// Requires a main camera with an AudioSource. HideBiale calls Stop on the same source to
		// cut the clip off when the box closes.
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clip);
		guivisible=true;
	}

	void Start () {
		// GameObject.Find only finds active objects. "biale" must be active when the scene loads,
		// or the field stays null.
		biale = GameObject.Find ("biale");
		// Running initGui from Start opens the box as soon as the scene loads.
		initGui ();
	}

	/// <summary>
	/// Closes the box. Update calls it once input passes the gate. Several calls in one frame, such
	/// as a click and a touch Began on a device that reports both, just repeat the same disabling,
	/// and the later Find returns null.
	/// </summary>
	GUIText HideBiale(){
				Camera.main.GetComponent<AudioSource>().Stop();
				GUIText gui = (GUIText)GetComponent ("GUIText");
				// There is no null check here. Update returns before calling this method when the
				// GUIText is missing.
				gui.enabled = false;
		
				// This is looked up again instead of using the field. If "biale" is already inactive,
				// Find returns null, and the null check skips it.
				GameObject activeBiale = GameObject.Find("biale");
				if (activeBiale != null) {
					activeBiale.SetActive(false);
				}

				// guivisible is cleared only inside this check. The box drawn by OnGUI disappears
				// only on objects that carry a BoxCollider2D.
				BoxCollider2D bc = (BoxCollider2D)GetComponent("BoxCollider2D");
				if (bc != null) {
					bc.enabled = false;
					guivisible=false;
				}
				// Update ignores the returned component.
				return gui;
	}
		
	void Update () {	
		GUIText gui = (GUIText)GetComponent ("GUIText");
		// While the GUIText is missing or disabled, this returns before any input check. The box
		// therefore reacts to input only while it is open.
		if (gui == null || !gui.enabled) {return;}

		// The comparison is strict. With finishTime 10.0, a click at Time.time exactly 12.0 is
		// ignored, and one at 12.01 closes the box.
		if (Input.GetMouseButtonDown (0) && finishTime<Time.time-2.0f) {
			HideBiale();
		}

		// Every touch in the Began phase during this frame calls HideBiale. Two fingers landing
		// together give two calls, and the second only repeats the work.
		if (Input.touchCount > 0 && finishTime<Time.time-2.0f) {
			foreach (var theTouch in Input.touches) {
				if (theTouch.phase == TouchPhase.Began){
					HideBiale();
				}
			}
		}

		// Keeps the GUIText's own text empty on every frame, so the only visible message is the
		// box drawn in OnGUI.
		gui.text = string.Empty;

	}

	/// <summary>
	/// Nothing is cached. Each call reads PlayerPrefs, so inittexts and the clip lookup in initGui
	/// both see the setting as it is at the time of the call.
	/// </summary>
	string getCurrentLanguage(){
		return PlayerPrefs.GetString("langname");
	}

	/// <summary>
	/// The scene name must match a key exactly. Any other name leaves res empty, and multiline
	/// turns that into " ".
	/// </summary>
	string taskText(string scene){
		string res=string.Empty;
		if (translations.ContainsKey(scene)) {
			translations.TryGetValue(scene, out res);
		}
		// The limit of 29 counts word characters per line, as counted in multiline, and works
		// together with the box font set in OnGUI.
		return multiline(res,29);
	}

	/// <summary>
	/// Draws the box on every GUI event while guivisible is true. It holds no closing logic,
	/// because input is handled in Update.
	/// </summary>
	void OnGUI () {
		if (guivisible) {
			// Sizes are recomputed on every call, so they follow window resizes. At a
			// Screen.height of 720, the text fields get 36 and the box gets 57, since
			// 0.08×720=57.6 and the int cast truncates it. These writes change the styles of the
			// current GUI skin.
			GUI.skin.textField.fontSize = (int)(0.05f * Screen.height);
			GUI.skin.textArea.fontSize = (int)(0.05f * Screen.height);
			GUI.skin.box.fontSize = (int)(0.08f * Screen.height);
			GUI.skin.box.alignment = TextAnchor.MiddleCenter; 

			
			// The scales compare the window with the monitor's current resolution. They are 1 when
			// the game fills the screen at that resolution. A 1280×720 window on a 1920×1080
			// display gives about 0.667 on both axes.
			float widthScale=(float)Screen.width/Screen.currentResolution.width;
			float heightScale=(float)Screen.height/Screen.currentResolution.height;
			
			// This scales every following GUI call in this pass by widthScale and heightScale,
			// including the full-screen box below.
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (widthScale, heightScale, 1));
			
			// The rect is Screen.width by Screen.height before the matrix scales it. With the
			// 0.667 example, the box covers only about 853×480 of a 1280×720 window. The leading
			// "\n" adds a blank line above the wrapped text, and MiddleCenter centres the whole
			// block in the box.
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "\n"+taskText (Application.loadedLevelName));
		}
	}
}
