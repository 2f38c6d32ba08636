/*
 * Supplies random bird names: a fixed, public table of lowercase names sits in a static array, and
 * a single static method returns one entry chosen uniformly at random with Unity's shared
 * generator. Nothing is kept between calls, and no scene setup or instance is needed, because
 * every member is static. Callers get back the same string object that lives in the table, so the
 * pick is only as varied as the array's contents at the moment of the call.
 */
using System;
using UnityEngine;

/// <summary>
/// Deriving from MonoBehaviour lets the script be attached to a GameObject, but all of its
/// behaviour is static and does not touch any instance, so calling code works through the class
/// name rather than a component reference.
/// </summary>
public class BirdsList : MonoBehaviour
{
	/// <summary>
	/// Pool that GetRandom draws from. Entries are plain lowercase strings, and some hold hyphens,
	/// apostrophes or non-ASCII letters (for example "kōkako", "takahē" and one that opens with a
	/// curly quote). Code that builds identifiers, file names or ASCII-only text from a result must
	/// be ready for those characters. The field is public, static and not readonly, so any code can
	/// replace the array or overwrite single slots, and GetRandom will then pick from the changed
	/// contents.
	/// </summary>
	public static string[] birds = new string[]
	{
		"accentor", "adjutant", "albatross", "alethe", "anhinga", "ani", "antbird", "antpitta", "antshrike", "antthrush",
		"antwren", "apalis", "apostlebird", "aracari", "argus", "asity", "astrapia", "auk", "auklet", "avocet",
		"avocetbill", "awlbill", "babbler", "bananaquit", "barbet", "barbthroat", "bare-eye", "bateleur", "batis", "baza",
		"bee-eater", "bellbird", "bernieria", "berrypecker", "besra", "bird-of-paradise", "bittern", "blackbird", "blackcap", "blackeye",
		"bleeding-heart", "blossomcrown", "bluebill", "bluebird", "bluethroat", "boatbill", "bobolink", "bobwhite", "bokmakierie", "boobook",
		"booby", "bowerbird", "brambling", "brilliant", "bristlebill", "bristlebird", "bristlefront", "bristlehead", "broadbill", "bronzewing",
		"brushturkey", "bufflehead", "bulbul", "bullfinch", "bunting", "bushchat", "bush-hen", "bushshrike", "bushtit", "bustard",
		"butcherbird", "buttonquail", "buzzard", "cachalote", "cacique", "camaroptera", "canastero", "canvasback", "capercaillie", "caracara",
		"cardinal", "carib", "cassowary", "catbird", "chachalaca", "chaffinch", "chat", "chickadee", "chicken", "chiffchaff",
		"chlorophonia", "chough", "chuck-will's-widow", "cicadabird", "cinclodes", "cisticola", "cochoa", "comet", "condor", "conebill",
		"coot", "coquette", "cormorant", "coronet", "cotinga", "coua", "coucal", "courser", "cowbird", "crab-plover",
		"crake", "crane", "creeper", "crombec", "crossbill", "crow", "cuckoo", "cuckoo-dove", "cuckoo-hawk", "cuckooshrike",
		"curassow", "curlew", "currawong", "darter", "dipper", "dodo", "dollarbird", "donacobius", "dotterel", "dove",
		"dowitcher", "drongo", "duck", "dunlin", "dunnock", "eagle", "eagle-owl", "egret", "eider", "elaenia",
		"‘elepaio", "emerald", "emu", "eremomela", "euphonia", "fairy", "fairy-bluebird", "fairywren", "falcon", "falconet",
		"fantail", "fernwren", "fieldfare", "figbird", "finch", "finfoot", "fireback", "firecrown", "firefinch", "firewood-gatherer",
		"fiscal", "flameback", "flamingo", "flicker", "florican", "flowerpecker", "flufftail", "flycatcher", "foliage-gleaner", "forktail",
		"francolin", "friarbird", "frigatebird", "frogmouth", "fruiteater", "fulmar", "fulvetta", "gadwall", "gallinule", "gallito",
		"gannet", "garganey", "gerygone", "gnatcatcher", "gnateater", "gnatwren", "go-away-bird", "godwit", "goldcrest", "goldeneye",
		"goldenthroat", "goldfinch", "goose", "goshawk", "grackle", "grassbird", "grassquit", "grasswren", "grebe", "greenbul",
		"greenfinch", "greenshank", "grenadier", "grosbeak", "grouse", "guan", "guillemot", "guineafowl", "gull", "hamerkop",
		"hardhead", "harrier", "harrier-hawk", "hawfinch", "hawk", "hawk-eagle", "hawk-owl", "helmetcrest", "helmetshrike", "hermit",
		"heron", "hillstar", "hoatzin", "hobby", "honeybird", "honeycreeper", "honeyeater", "honeyguide", "hoopoe", "hoopoe-lark",
		"hornbill", "hornero", "hummingbird", "hypocolius", "ibis", "ibisbill", "iiwi", "illadopsis", "inca", "iora",
		"jabiru", "jacamar", "jacana", "jackdaw", "jacobin", "jaeger", "jay", "jewelfront", "junco", "junglefowl",
		"kagu", "kestrel", "killdeer", "kingbird", "kingfisher", "kinglet", "kiskadee", "kite", "kittiwake", "kiwi",
		"knot", "koel", "kōkako", "kookaburra", "korhaan", "lancebill", "lapwing", "lark", "laughingthrush", "leafbird",
		"limpkin", "linnet", "logrunner", "longbill", "longclaw", "longspur", "loon", "lyrebird", "magpie", "magpie-lark",
		"magpie-robin", "maleo", "malkoha", "mallard", "malleefowl", "manakin", "mango", "martin", "meadowlark", "megapode",
		"merganser", "merlin", "mesia", "mesite", "metaltail", "miner", "minivet", "minla", "mistletoebird", "mockingbird",
		"monal", "monal-partridge", "monarch", "monjita", "monklet", "moorhen", "motmot", "mountaineer", "mountaingem", "mousebird",
		"munia", "murre", "murrelet", "myna", "nativehen", "needletail", "nene", "nighthawk", "nightingale", "nightjar",
		"niltava", "noddy", "nothura", "nunbird", "nunlet", "nutcracker", "nuthatch", "oilbird", "openbill", "oriole",
		"oropendola", "osprey", "ostrich", "ouzel", "ovenbird", "owl", "oxpecker", "oystercatcher", "painted-snipe", "palmchat",
		"pardalote", "parrotbill", "parrotfinch", "partridge", "parula", "pauraque", "peafowl", "pelican", "penguin", "peppershrike",
		"petrel", "petronia", "pewee", "phalarope", "pheasant", "phoebe", "piapiac", "picathartes", "piclet", "piculet",
		"piedtail", "pigeon", "pilotbird", "pintail", "pipit", "pitta", "plains-wanderer", "plantain-eater", "plantcutter", "plover",
		"plovercrest", "plumeleteer", "pochard", "poorwill", "potoo", "pratincole", "prinia", "prion", "ptarmigan", "puffbird",
		"puffin", "puffleg", "pytilia", "quail", "quail-dove", "quail-plover", "quail-thrush", "quelea", "quetzal", "rail",
		"raven", "rayadito", "razorbill", "redhead", "redpoll", "redshank", "redstart", "reedling", "rhea", "riflebird",
		"rifleman", "robin", "rockjumper", "roller", "rook", "rosefinch", "ruby", "ruff", "sabrewing", "saddleback",
		"saltator", "sanderling", "sandgrouse", "sandpiper", "sapphire", "sapsucker", "satinbird", "scaup", "schiffornis", "scimitarbill",
		"scoter", "screamer", "scrubbird", "scrubfowl", "scrubwren", "scythebill", "secretarybird", "seedeater", "seedsnipe", "seriema",
		"shag", "sharpbill", "sheartail", "shearwater", "sheathbill", "sheldgoose", "shelduck", "shikra", "shoebill", "shortwing",
		"shoveler", "shrike", "shrike-thrush", "shrike-tit", "sibia", "sicklebill", "silktail", "silvereye", "siskin", "sittella",
		"skimmer", "skua", "skylark", "smew", "snipe", "snowcap", "snowfinch", "solitaire", "songlark", "sora",
		"spadebill", "sparrow", "sparrowhawk", "spatuletail", "spinebill", "spinetail", "spinifexbird", "spoonbill", "spurfowl", "starfrontlet",
		"starling", "starthroat", "stilt", "stint", "stitchbird", "stonechat", "stone-curlew", "stork", "streamertail", "sugarbird",
		"sunangel", "sunbeam", "sunbird", "sunbird-asity", "sunbittern", "sungem", "sungrebe", "surfbird", "swallow", "swamphen",
		"swan", "swift", "swiftlet", "sylph", "tailorbird", "takahē", "tanager", "tapaculo", "tattler", "tchagra",
		"teal", "tern", "thick-knee", "thornbill", "thorntail", "thrasher", "thrush", "tinamou", "tinkerbird", "tit",
		"titmouse", "tody", "tody-flycatcher", "topaz", "toucan", "toucanet", "towhee", "tragopan", "trainbearer", "treecreeper",
		"treeswift", "trembler", "triller", "trogon", "tropicbird", "trumpeter", "tui", "turaco", "turkey", "turnstone",
		"twinspot", "tyrannulet", "tyrant", "umbrellabird", "vanga", "veery", "velvetbreast", "verdin", "violetear", "vireo",
		"visorbearer", "vulture", "wagtail", "wallcreeper", "warbler", "waterhen", "waterthrush", "wattlebird", "wattle-eye", "waxbill",
		"waxwing", "weaver", "weebill", "weka", "wheatear", "whimbrel", "whipbird", "whip-poor-will", "whistler", "white-eye",
		"whiteface", "whitethroat", "whitetip", "whydah", "widowbird", "wigeon", "willet", "winter", "woodcock", "woodcreeper",
		"woodhen", "woodlark", "woodnymph", "woodpecker", "woodstar", "woodswallow", "wren", "wrenthrush", "wrentit", "wrybill",
		"wryneck", "xenops", "yellowhammer", "yellowlegs", "yellownape", "yellowthroat", "yuhina"
	};

	/// <summary>
	/// Returns one name, with every slot equally likely. It reads the array's current length on
	/// each call, so adding or removing entries needs no change here. Each call advances
	/// UnityEngine.Random's global state, which shifts the sequence any other code drawing from
	/// that generator will see, including after a fixed seed has been set.
	/// </summary>
	public static string GetRandom()
	{
		// The integer overload of Random.Range excludes its upper bound, so with n entries the
		// index runs from 0 to n-1; for a 5-entry array it gives 0 to 4 and never 5. If the array
		// were emptied, Range(0, 0) yields 0 and the indexer would throw IndexOutOfRangeException.
		return birds[UnityEngine.Random.Range(0, birds.Length)];
	}
}
