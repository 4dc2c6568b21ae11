/*
 * Builds a lookup table from string keys to texts by copying 694 pairs out of Core2.ResourceKeys
 * into a dictionary that the caller supplies. Populate is the only entry point: it runs seven fill
 * methods in a fixed order, and each one adds a contiguous numbered block of pairs. The dictionary
 * is the only state involved, and nothing here creates, clears or returns it. If any call throws,
 * the map keeps only the pairs added before the failure. Most keys are paired with the text method
 * of the same number, but 21 keys take the text method of another number, so some texts sit under
 * more than one key.
 */
using System.Collections.Generic;
namespace App.Localization
{
    /// <summary>
    /// Derives from Services.PopulatorBase and declares no fields, so an instance carries nothing
    /// from one call to the next. Everything it produces goes into the dictionary passed to
    /// Populate.
    /// </summary>
    internal class SymbolMapper : Services.PopulatorBase
    {
        /// <summary>
        /// Fills the given map by calling AddPart1 through AddPart7 in order. The map must not be
        /// null, or the first Add throws NullReferenceException. It must also not already hold any
        /// key these methods add, because Dictionary.Add throws ArgumentException on an existing
        /// key. The map's own comparer decides what counts as existing, so a case-insensitive
        /// comparer also rejects two keys that differ only in letter case. For the same reason, a
        /// second Populate on the same map fails at the first key string already present instead of
        /// overwriting it.
        /// </summary>
        internal override
        void Populate(Dictionary<string, string> map)
        {
            // The call order fixes the insertion order: AddPart1 adds pairs 001 to 100, AddPart2
            // adds 101 to 200, and so on. Key345, for example, is added by AddPart4, because (345
            // - 1) / 100 + 1 = 4. Dictionary does not promise to enumerate in insertion order, so
            // code reading the map should look entries up by key rather than rely on this
            // sequence.
            AddPart1(map);
            AddPart2(map);
            AddPart3(map);
            // AddPart4 runs only after the first three parts return without throwing, so keys 301
            // and higher are missing whenever anything earlier fails.
            AddPart4(map);
            AddPart5(map);
            AddPart6(map);
            // AddPart7 is the short block, with 94 pairs (601 to 694) where every other part has
            // 100. That makes 6 × 100 + 94 = 694 new entries when every Add succeeds.
            AddPart7(map);
        }
        /// <summary>
        /// Adds pairs 001 to 100, each key with the text of its own number; no pair in this block
        /// borrows another number's text. Five of its texts are called again by later parts for
        /// other keys: Text004, Text005, Text053, Text074 and Text075. A change to any of those
        /// five methods therefore alters several entries.
        /// </summary>
        void AddPart1(Dictionary<string, string> map)
        {
            // C# evaluates arguments left to right, so Key001 runs before Text001, and only then
            // does Add check the key. A null key raises ArgumentNullException and a key already
            // present raises ArgumentException. Otherwise the pair is inserted and Count rises by
            // one. An exception from either call or from Add stops this pair and every later pair
            // in all parts.
            map.Add(Core2.ResourceKeys.Key001(), Core2.ResourceKeys.Text001());
            map.Add(Core2.ResourceKeys.Key002(), Core2.ResourceKeys.Text002());
            map.Add(Core2.ResourceKeys.Key003(), Core2.ResourceKeys.Text003());
            map.Add(Core2.ResourceKeys.Key004(), Core2.ResourceKeys.Text004());
            map.Add(Core2.ResourceKeys.Key005(), Core2.ResourceKeys.Text005());
            map.Add(Core2.ResourceKeys.Key006(), Core2.ResourceKeys.Text006());
            map.Add(Core2.ResourceKeys.Key007(), Core2.ResourceKeys.Text007());
            map.Add(Core2.ResourceKeys.Key008(), Core2.ResourceKeys.Text008());
            map.Add(Core2.ResourceKeys.Key009(), Core2.ResourceKeys.Text009());
            map.Add(Core2.ResourceKeys.Key010(), Core2.ResourceKeys.Text010());
            map.Add(Core2.ResourceKeys.Key011(), Core2.ResourceKeys.Text011());
            map.Add(Core2.ResourceKeys.Key012(), Core2.ResourceKeys.Text012());
            map.Add(Core2.ResourceKeys.Key013(), Core2.ResourceKeys.Text013());
            map.Add(Core2.ResourceKeys.Key014(), Core2.ResourceKeys.Text014());
            map.Add(Core2.ResourceKeys.Key015(), Core2.ResourceKeys.Text015());
            map.Add(Core2.ResourceKeys.Key016(), Core2.ResourceKeys.Text016());
            map.Add(Core2.ResourceKeys.Key017(), Core2.ResourceKeys.Text017());
            map.Add(Core2.ResourceKeys.Key018(), Core2.ResourceKeys.Text018());
            map.Add(Core2.ResourceKeys.Key019(), Core2.ResourceKeys.Text019());
            map.Add(Core2.ResourceKeys.Key020(), Core2.ResourceKeys.Text020());
            map.Add(Core2.ResourceKeys.Key021(), Core2.ResourceKeys.Text021());
            map.Add(Core2.ResourceKeys.Key022(), Core2.ResourceKeys.Text022());
            map.Add(Core2.ResourceKeys.Key023(), Core2.ResourceKeys.Text023());
            map.Add(Core2.ResourceKeys.Key024(), Core2.ResourceKeys.Text024());
            map.Add(Core2.ResourceKeys.Key025(), Core2.ResourceKeys.Text025());
            map.Add(Core2.ResourceKeys.Key026(), Core2.ResourceKeys.Text026());
            map.Add(Core2.ResourceKeys.Key027(), Core2.ResourceKeys.Text027());
            map.Add(Core2.ResourceKeys.Key028(), Core2.ResourceKeys.Text028());
            map.Add(Core2.ResourceKeys.Key029(), Core2.ResourceKeys.Text029());
            map.Add(Core2.ResourceKeys.Key030(), Core2.ResourceKeys.Text030());
            map.Add(Core2.ResourceKeys.Key031(), Core2.ResourceKeys.Text031());
            map.Add(Core2.ResourceKeys.Key032(), Core2.ResourceKeys.Text032());
            map.Add(Core2.ResourceKeys.Key033(), Core2.ResourceKeys.Text033());
            map.Add(Core2.ResourceKeys.Key034(), Core2.ResourceKeys.Text034());
            map.Add(Core2.ResourceKeys.Key035(), Core2.ResourceKeys.Text035());
            map.Add(Core2.ResourceKeys.Key036(), Core2.ResourceKeys.Text036());
            map.Add(Core2.ResourceKeys.Key037(), Core2.ResourceKeys.Text037());
            map.Add(Core2.ResourceKeys.Key038(), Core2.ResourceKeys.Text038());
            map.Add(Core2.ResourceKeys.Key039(), Core2.ResourceKeys.Text039());
            map.Add(Core2.ResourceKeys.Key040(), Core2.ResourceKeys.Text040());
            map.Add(Core2.ResourceKeys.Key041(), Core2.ResourceKeys.Text041());
            map.Add(Core2.ResourceKeys.Key042(), Core2.ResourceKeys.Text042());
            map.Add(Core2.ResourceKeys.Key043(), Core2.ResourceKeys.Text043());
            map.Add(Core2.ResourceKeys.Key044(), Core2.ResourceKeys.Text044());
            map.Add(Core2.ResourceKeys.Key045(), Core2.ResourceKeys.Text045());
            map.Add(Core2.ResourceKeys.Key046(), Core2.ResourceKeys.Text046());
            map.Add(Core2.ResourceKeys.Key047(), Core2.ResourceKeys.Text047());
            map.Add(Core2.ResourceKeys.Key048(), Core2.ResourceKeys.Text048());
            map.Add(Core2.ResourceKeys.Key049(), Core2.ResourceKeys.Text049());
            map.Add(Core2.ResourceKeys.Key050(), Core2.ResourceKeys.Text050());
            map.Add(Core2.ResourceKeys.Key051(), Core2.ResourceKeys.Text051());
            map.Add(Core2.ResourceKeys.Key052(), Core2.ResourceKeys.Text052());
            map.Add(Core2.ResourceKeys.Key053(), Core2.ResourceKeys.Text053());
            map.Add(Core2.ResourceKeys.Key054(), Core2.ResourceKeys.Text054());
            map.Add(Core2.ResourceKeys.Key055(), Core2.ResourceKeys.Text055());
            map.Add(Core2.ResourceKeys.Key056(), Core2.ResourceKeys.Text056());
            map.Add(Core2.ResourceKeys.Key057(), Core2.ResourceKeys.Text057());
            map.Add(Core2.ResourceKeys.Key058(), Core2.ResourceKeys.Text058());
            map.Add(Core2.ResourceKeys.Key059(), Core2.ResourceKeys.Text059());
            map.Add(Core2.ResourceKeys.Key060(), Core2.ResourceKeys.Text060());
            map.Add(Core2.ResourceKeys.Key061(), Core2.ResourceKeys.Text061());
            map.Add(Core2.ResourceKeys.Key062(), Core2.ResourceKeys.Text062());
            map.Add(Core2.ResourceKeys.Key063(), Core2.ResourceKeys.Text063());
            map.Add(Core2.ResourceKeys.Key064(), Core2.ResourceKeys.Text064());
            map.Add(Core2.ResourceKeys.Key065(), Core2.ResourceKeys.Text065());
            map.Add(Core2.ResourceKeys.Key066(), Core2.ResourceKeys.Text066());
            map.Add(Core2.ResourceKeys.Key067(), Core2.ResourceKeys.Text067());
            map.Add(Core2.ResourceKeys.Key068(), Core2.ResourceKeys.Text068());
            map.Add(Core2.ResourceKeys.Key069(), Core2.ResourceKeys.Text069());
            map.Add(Core2.ResourceKeys.Key070(), Core2.ResourceKeys.Text070());
            map.Add(Core2.ResourceKeys.Key071(), Core2.ResourceKeys.Text071());
            map.Add(Core2.ResourceKeys.Key072(), Core2.ResourceKeys.Text072());
            map.Add(Core2.ResourceKeys.Key073(), Core2.ResourceKeys.Text073());
            map.Add(Core2.ResourceKeys.Key074(), Core2.ResourceKeys.Text074());
            map.Add(Core2.ResourceKeys.Key075(), Core2.ResourceKeys.Text075());
            map.Add(Core2.ResourceKeys.Key076(), Core2.ResourceKeys.Text076());
            map.Add(Core2.ResourceKeys.Key077(), Core2.ResourceKeys.Text077());
            map.Add(Core2.ResourceKeys.Key078(), Core2.ResourceKeys.Text078());
            map.Add(Core2.ResourceKeys.Key079(), Core2.ResourceKeys.Text079());
            map.Add(Core2.ResourceKeys.Key080(), Core2.ResourceKeys.Text080());
            map.Add(Core2.ResourceKeys.Key081(), Core2.ResourceKeys.Text081());
            map.Add(Core2.ResourceKeys.Key082(), Core2.ResourceKeys.Text082());
            map.Add(Core2.ResourceKeys.Key083(), Core2.ResourceKeys.Text083());
            map.Add(Core2.ResourceKeys.Key084(), Core2.ResourceKeys.Text084());
            map.Add(Core2.ResourceKeys.Key085(), Core2.ResourceKeys.Text085());
            map.Add(Core2.ResourceKeys.Key086(), Core2.ResourceKeys.Text086());
            map.Add(Core2.ResourceKeys.Key087(), Core2.ResourceKeys.Text087());
            map.Add(Core2.ResourceKeys.Key088(), Core2.ResourceKeys.Text088());
            map.Add(Core2.ResourceKeys.Key089(), Core2.ResourceKeys.Text089());
            map.Add(Core2.ResourceKeys.Key090(), Core2.ResourceKeys.Text090());
            map.Add(Core2.ResourceKeys.Key091(), Core2.ResourceKeys.Text091());
            map.Add(Core2.ResourceKeys.Key092(), Core2.ResourceKeys.Text092());
            map.Add(Core2.ResourceKeys.Key093(), Core2.ResourceKeys.Text093());
            map.Add(Core2.ResourceKeys.Key094(), Core2.ResourceKeys.Text094());
            map.Add(Core2.ResourceKeys.Key095(), Core2.ResourceKeys.Text095());
            map.Add(Core2.ResourceKeys.Key096(), Core2.ResourceKeys.Text096());
            map.Add(Core2.ResourceKeys.Key097(), Core2.ResourceKeys.Text097());
            map.Add(Core2.ResourceKeys.Key098(), Core2.ResourceKeys.Text098());
            map.Add(Core2.ResourceKeys.Key099(), Core2.ResourceKeys.Text099());
            // Adding a new pair to any block requires its Key method to return a string that none
            // of the other Key methods returns, under the map's comparer. Otherwise Add throws and
            // Populate stops there.
            map.Add(Core2.ResourceKeys.Key100(), Core2.ResourceKeys.Text100());
        }
        /// <summary>
        /// Adds pairs 101 to 200. Four keys here do not use their own-numbered text. One borrows a
        /// text from inside this block, and three borrow texts from AddPart1. Texts 124, 177 and
        /// 178 from this range are read again for other keys in AddPart7.
        /// </summary>
        void AddPart2(Dictionary<string, string> map)
        {
            // On a map that was empty before Populate, Count is exactly 100 when this line runs.
            // Count can therefore show how far a failed run got. A Count of 150 means the Key151
            // call, the Text151 call or their Add threw.
            map.Add(Core2.ResourceKeys.Key101(), Core2.ResourceKeys.Text101());
            map.Add(Core2.ResourceKeys.Key102(), Core2.ResourceKeys.Text102());
            map.Add(Core2.ResourceKeys.Key103(), Core2.ResourceKeys.Text103());
            map.Add(Core2.ResourceKeys.Key104(), Core2.ResourceKeys.Text104());
            map.Add(Core2.ResourceKeys.Key105(), Core2.ResourceKeys.Text105());
            map.Add(Core2.ResourceKeys.Key106(), Core2.ResourceKeys.Text106());
            map.Add(Core2.ResourceKeys.Key107(), Core2.ResourceKeys.Text107());
            map.Add(Core2.ResourceKeys.Key108(), Core2.ResourceKeys.Text108());
            map.Add(Core2.ResourceKeys.Key109(), Core2.ResourceKeys.Text109());
            map.Add(Core2.ResourceKeys.Key110(), Core2.ResourceKeys.Text110());
            map.Add(Core2.ResourceKeys.Key111(), Core2.ResourceKeys.Text111());
            map.Add(Core2.ResourceKeys.Key112(), Core2.ResourceKeys.Text112());
            map.Add(Core2.ResourceKeys.Key113(), Core2.ResourceKeys.Text113());
            map.Add(Core2.ResourceKeys.Key114(), Core2.ResourceKeys.Text114());
            map.Add(Core2.ResourceKeys.Key115(), Core2.ResourceKeys.Text115());
            map.Add(Core2.ResourceKeys.Key116(), Core2.ResourceKeys.Text116());
            map.Add(Core2.ResourceKeys.Key117(), Core2.ResourceKeys.Text117());
            map.Add(Core2.ResourceKeys.Key118(), Core2.ResourceKeys.Text118());
            map.Add(Core2.ResourceKeys.Key119(), Core2.ResourceKeys.Text119());
            map.Add(Core2.ResourceKeys.Key120(), Core2.ResourceKeys.Text120());
            map.Add(Core2.ResourceKeys.Key121(), Core2.ResourceKeys.Text121());
            map.Add(Core2.ResourceKeys.Key122(), Core2.ResourceKeys.Text122());
            map.Add(Core2.ResourceKeys.Key123(), Core2.ResourceKeys.Text123());
            map.Add(Core2.ResourceKeys.Key124(), Core2.ResourceKeys.Text124());
            map.Add(Core2.ResourceKeys.Key125(), Core2.ResourceKeys.Text125());
            map.Add(Core2.ResourceKeys.Key126(), Core2.ResourceKeys.Text126());
            map.Add(Core2.ResourceKeys.Key127(), Core2.ResourceKeys.Text127());
            map.Add(Core2.ResourceKeys.Key128(), Core2.ResourceKeys.Text128());
            map.Add(Core2.ResourceKeys.Key129(), Core2.ResourceKeys.Text129());
            map.Add(Core2.ResourceKeys.Key130(), Core2.ResourceKeys.Text130());
            map.Add(Core2.ResourceKeys.Key131(), Core2.ResourceKeys.Text131());
            map.Add(Core2.ResourceKeys.Key132(), Core2.ResourceKeys.Text132());
            map.Add(Core2.ResourceKeys.Key133(), Core2.ResourceKeys.Text133());
            map.Add(Core2.ResourceKeys.Key134(), Core2.ResourceKeys.Text134());
            map.Add(Core2.ResourceKeys.Key135(), Core2.ResourceKeys.Text135());
            map.Add(Core2.ResourceKeys.Key136(), Core2.ResourceKeys.Text136());
            map.Add(Core2.ResourceKeys.Key137(), Core2.ResourceKeys.Text137());
            map.Add(Core2.ResourceKeys.Key138(), Core2.ResourceKeys.Text138());
            map.Add(Core2.ResourceKeys.Key139(), Core2.ResourceKeys.Text139());
            map.Add(Core2.ResourceKeys.Key140(), Core2.ResourceKeys.Text140());
            map.Add(Core2.ResourceKeys.Key141(), Core2.ResourceKeys.Text141());
            map.Add(Core2.ResourceKeys.Key142(), Core2.ResourceKeys.Text142());
            map.Add(Core2.ResourceKeys.Key143(), Core2.ResourceKeys.Text143());
            map.Add(Core2.ResourceKeys.Key144(), Core2.ResourceKeys.Text144());
            map.Add(Core2.ResourceKeys.Key145(), Core2.ResourceKeys.Text145());
            map.Add(Core2.ResourceKeys.Key146(), Core2.ResourceKeys.Text146());
            map.Add(Core2.ResourceKeys.Key147(), Core2.ResourceKeys.Text147());
            map.Add(Core2.ResourceKeys.Key148(), Core2.ResourceKeys.Text148());
            map.Add(Core2.ResourceKeys.Key149(), Core2.ResourceKeys.Text149());
            map.Add(Core2.ResourceKeys.Key150(), Core2.ResourceKeys.Text150());
            map.Add(Core2.ResourceKeys.Key151(), Core2.ResourceKeys.Text151());
            map.Add(Core2.ResourceKeys.Key152(), Core2.ResourceKeys.Text152());
            map.Add(Core2.ResourceKeys.Key153(), Core2.ResourceKeys.Text153());
            // Text154 is called here for Key154 and again three entries later for Key157, so both
            // keys take their value from this one method.
            map.Add(Core2.ResourceKeys.Key154(), Core2.ResourceKeys.Text154());
            map.Add(Core2.ResourceKeys.Key155(), Core2.ResourceKeys.Text155());
            map.Add(Core2.ResourceKeys.Key156(), Core2.ResourceKeys.Text156());
            // Key157 is paired with Text154, not with a text of its own number, so it holds
            // whatever Text154 returns when this line runs.
            map.Add(Core2.ResourceKeys.Key157(), Core2.ResourceKeys.Text154());
            map.Add(Core2.ResourceKeys.Key158(), Core2.ResourceKeys.Text158());
            map.Add(Core2.ResourceKeys.Key159(), Core2.ResourceKeys.Text159());
            map.Add(Core2.ResourceKeys.Key160(), Core2.ResourceKeys.Text160());
            map.Add(Core2.ResourceKeys.Key161(), Core2.ResourceKeys.Text161());
            map.Add(Core2.ResourceKeys.Key162(), Core2.ResourceKeys.Text162());
            map.Add(Core2.ResourceKeys.Key163(), Core2.ResourceKeys.Text163());
            map.Add(Core2.ResourceKeys.Key164(), Core2.ResourceKeys.Text164());
            map.Add(Core2.ResourceKeys.Key165(), Core2.ResourceKeys.Text165());
            map.Add(Core2.ResourceKeys.Key166(), Core2.ResourceKeys.Text166());
            map.Add(Core2.ResourceKeys.Key167(), Core2.ResourceKeys.Text167());
            map.Add(Core2.ResourceKeys.Key168(), Core2.ResourceKeys.Text168());
            map.Add(Core2.ResourceKeys.Key169(), Core2.ResourceKeys.Text169());
            map.Add(Core2.ResourceKeys.Key170(), Core2.ResourceKeys.Text170());
            map.Add(Core2.ResourceKeys.Key171(), Core2.ResourceKeys.Text171());
            map.Add(Core2.ResourceKeys.Key172(), Core2.ResourceKeys.Text172());
            map.Add(Core2.ResourceKeys.Key173(), Core2.ResourceKeys.Text173());
            map.Add(Core2.ResourceKeys.Key174(), Core2.ResourceKeys.Text174());
            map.Add(Core2.ResourceKeys.Key175(), Core2.ResourceKeys.Text175());
            map.Add(Core2.ResourceKeys.Key176(), Core2.ResourceKeys.Text176());
            map.Add(Core2.ResourceKeys.Key177(), Core2.ResourceKeys.Text177());
            map.Add(Core2.ResourceKeys.Key178(), Core2.ResourceKeys.Text178());
            map.Add(Core2.ResourceKeys.Key179(), Core2.ResourceKeys.Text179());
            map.Add(Core2.ResourceKeys.Key180(), Core2.ResourceKeys.Text180());
            map.Add(Core2.ResourceKeys.Key181(), Core2.ResourceKeys.Text181());
            map.Add(Core2.ResourceKeys.Key182(), Core2.ResourceKeys.Text182());
            map.Add(Core2.ResourceKeys.Key183(), Core2.ResourceKeys.Text183());
            map.Add(Core2.ResourceKeys.Key184(), Core2.ResourceKeys.Text184());
            map.Add(Core2.ResourceKeys.Key185(), Core2.ResourceKeys.Text185());
            map.Add(Core2.ResourceKeys.Key186(), Core2.ResourceKeys.Text186());
            // Key187 takes Text004, the text also given to Key004 in AddPart1. Text004 is
            // therefore called twice in one Populate run, and the two keys share one text source.
            map.Add(Core2.ResourceKeys.Key187(), Core2.ResourceKeys.Text004());
            map.Add(Core2.ResourceKeys.Key188(), Core2.ResourceKeys.Text188());
            map.Add(Core2.ResourceKeys.Key189(), Core2.ResourceKeys.Text189());
            map.Add(Core2.ResourceKeys.Key190(), Core2.ResourceKeys.Text190());
            map.Add(Core2.ResourceKeys.Key191(), Core2.ResourceKeys.Text191());
            map.Add(Core2.ResourceKeys.Key192(), Core2.ResourceKeys.Text192());
            map.Add(Core2.ResourceKeys.Key193(), Core2.ResourceKeys.Text193());
            // Key194 and the next pair, Key195, take Text074 and Text075, the texts of Key074 and
            // Key075 in AddPart1. The borrowed numbers stay consecutive, just as the keys are.
            map.Add(Core2.ResourceKeys.Key194(), Core2.ResourceKeys.Text074());
            // Like Key194, Key195 depends on a Text method that AddPart1 also calls, so an edit to
            // Text075 changes Key075 and Key195 together.
            map.Add(Core2.ResourceKeys.Key195(), Core2.ResourceKeys.Text075());
            map.Add(Core2.ResourceKeys.Key196(), Core2.ResourceKeys.Text196());
            map.Add(Core2.ResourceKeys.Key197(), Core2.ResourceKeys.Text197());
            map.Add(Core2.ResourceKeys.Key198(), Core2.ResourceKeys.Text198());
            map.Add(Core2.ResourceKeys.Key199(), Core2.ResourceKeys.Text199());
            // Key200 ends AddPart2; any pair numbered 201 or higher is added only after this
            // method returns.
            map.Add(Core2.ResourceKeys.Key200(), Core2.ResourceKeys.Text200());
        }
        /// <summary>
        /// Adds pairs 201 to 300, and exactly one key here, Key225, borrows another number's text.
        /// Several texts in this range are also read by later parts: Text234 for Key669, Text257
        /// for Key525 and Text260 for Key544.
        /// </summary>
        void AddPart3(Dictionary<string, string> map)
        {
            // With an initially empty map and no failures, Count is 200 here. Each Add in this
            // block raises it by one, so the Add for Key250 brings it to 250.
            map.Add(Core2.ResourceKeys.Key201(), Core2.ResourceKeys.Text201());
            map.Add(Core2.ResourceKeys.Key202(), Core2.ResourceKeys.Text202());
            map.Add(Core2.ResourceKeys.Key203(), Core2.ResourceKeys.Text203());
            map.Add(Core2.ResourceKeys.Key204(), Core2.ResourceKeys.Text204());
            map.Add(Core2.ResourceKeys.Key205(), Core2.ResourceKeys.Text205());
            map.Add(Core2.ResourceKeys.Key206(), Core2.ResourceKeys.Text206());
            map.Add(Core2.ResourceKeys.Key207(), Core2.ResourceKeys.Text207());
            map.Add(Core2.ResourceKeys.Key208(), Core2.ResourceKeys.Text208());
            map.Add(Core2.ResourceKeys.Key209(), Core2.ResourceKeys.Text209());
            map.Add(Core2.ResourceKeys.Key210(), Core2.ResourceKeys.Text210());
            map.Add(Core2.ResourceKeys.Key211(), Core2.ResourceKeys.Text211());
            map.Add(Core2.ResourceKeys.Key212(), Core2.ResourceKeys.Text212());
            map.Add(Core2.ResourceKeys.Key213(), Core2.ResourceKeys.Text213());
            map.Add(Core2.ResourceKeys.Key214(), Core2.ResourceKeys.Text214());
            map.Add(Core2.ResourceKeys.Key215(), Core2.ResourceKeys.Text215());
            map.Add(Core2.ResourceKeys.Key216(), Core2.ResourceKeys.Text216());
            map.Add(Core2.ResourceKeys.Key217(), Core2.ResourceKeys.Text217());
            map.Add(Core2.ResourceKeys.Key218(), Core2.ResourceKeys.Text218());
            map.Add(Core2.ResourceKeys.Key219(), Core2.ResourceKeys.Text219());
            map.Add(Core2.ResourceKeys.Key220(), Core2.ResourceKeys.Text220());
            map.Add(Core2.ResourceKeys.Key221(), Core2.ResourceKeys.Text221());
            map.Add(Core2.ResourceKeys.Key222(), Core2.ResourceKeys.Text222());
            map.Add(Core2.ResourceKeys.Key223(), Core2.ResourceKeys.Text223());
            map.Add(Core2.ResourceKeys.Key224(), Core2.ResourceKeys.Text224());
            // Key225 is paired with Text219, which Key219 used six entries earlier, so both keys
            // take their value from the same method.
            map.Add(Core2.ResourceKeys.Key225(), Core2.ResourceKeys.Text219());
            map.Add(Core2.ResourceKeys.Key226(), Core2.ResourceKeys.Text226());
            map.Add(Core2.ResourceKeys.Key227(), Core2.ResourceKeys.Text227());
            map.Add(Core2.ResourceKeys.Key228(), Core2.ResourceKeys.Text228());
            map.Add(Core2.ResourceKeys.Key229(), Core2.ResourceKeys.Text229());
            map.Add(Core2.ResourceKeys.Key230(), Core2.ResourceKeys.Text230());
            map.Add(Core2.ResourceKeys.Key231(), Core2.ResourceKeys.Text231());
            map.Add(Core2.ResourceKeys.Key232(), Core2.ResourceKeys.Text232());
            map.Add(Core2.ResourceKeys.Key233(), Core2.ResourceKeys.Text233());
            map.Add(Core2.ResourceKeys.Key234(), Core2.ResourceKeys.Text234());
            map.Add(Core2.ResourceKeys.Key235(), Core2.ResourceKeys.Text235());
            map.Add(Core2.ResourceKeys.Key236(), Core2.ResourceKeys.Text236());
            map.Add(Core2.ResourceKeys.Key237(), Core2.ResourceKeys.Text237());
            map.Add(Core2.ResourceKeys.Key238(), Core2.ResourceKeys.Text238());
            map.Add(Core2.ResourceKeys.Key239(), Core2.ResourceKeys.Text239());
            map.Add(Core2.ResourceKeys.Key240(), Core2.ResourceKeys.Text240());
            map.Add(Core2.ResourceKeys.Key241(), Core2.ResourceKeys.Text241());
            map.Add(Core2.ResourceKeys.Key242(), Core2.ResourceKeys.Text242());
            map.Add(Core2.ResourceKeys.Key243(), Core2.ResourceKeys.Text243());
            map.Add(Core2.ResourceKeys.Key244(), Core2.ResourceKeys.Text244());
            map.Add(Core2.ResourceKeys.Key245(), Core2.ResourceKeys.Text245());
            map.Add(Core2.ResourceKeys.Key246(), Core2.ResourceKeys.Text246());
            map.Add(Core2.ResourceKeys.Key247(), Core2.ResourceKeys.Text247());
            map.Add(Core2.ResourceKeys.Key248(), Core2.ResourceKeys.Text248());
            map.Add(Core2.ResourceKeys.Key249(), Core2.ResourceKeys.Text249());
            map.Add(Core2.ResourceKeys.Key250(), Core2.ResourceKeys.Text250());
            map.Add(Core2.ResourceKeys.Key251(), Core2.ResourceKeys.Text251());
            map.Add(Core2.ResourceKeys.Key252(), Core2.ResourceKeys.Text252());
            map.Add(Core2.ResourceKeys.Key253(), Core2.ResourceKeys.Text253());
            map.Add(Core2.ResourceKeys.Key254(), Core2.ResourceKeys.Text254());
            map.Add(Core2.ResourceKeys.Key255(), Core2.ResourceKeys.Text255());
            map.Add(Core2.ResourceKeys.Key256(), Core2.ResourceKeys.Text256());
            map.Add(Core2.ResourceKeys.Key257(), Core2.ResourceKeys.Text257());
            map.Add(Core2.ResourceKeys.Key258(), Core2.ResourceKeys.Text258());
            map.Add(Core2.ResourceKeys.Key259(), Core2.ResourceKeys.Text259());
            map.Add(Core2.ResourceKeys.Key260(), Core2.ResourceKeys.Text260());
            map.Add(Core2.ResourceKeys.Key261(), Core2.ResourceKeys.Text261());
            map.Add(Core2.ResourceKeys.Key262(), Core2.ResourceKeys.Text262());
            map.Add(Core2.ResourceKeys.Key263(), Core2.ResourceKeys.Text263());
            map.Add(Core2.ResourceKeys.Key264(), Core2.ResourceKeys.Text264());
            map.Add(Core2.ResourceKeys.Key265(), Core2.ResourceKeys.Text265());
            map.Add(Core2.ResourceKeys.Key266(), Core2.ResourceKeys.Text266());
            map.Add(Core2.ResourceKeys.Key267(), Core2.ResourceKeys.Text267());
            map.Add(Core2.ResourceKeys.Key268(), Core2.ResourceKeys.Text268());
            map.Add(Core2.ResourceKeys.Key269(), Core2.ResourceKeys.Text269());
            map.Add(Core2.ResourceKeys.Key270(), Core2.ResourceKeys.Text270());
            map.Add(Core2.ResourceKeys.Key271(), Core2.ResourceKeys.Text271());
            map.Add(Core2.ResourceKeys.Key272(), Core2.ResourceKeys.Text272());
            map.Add(Core2.ResourceKeys.Key273(), Core2.ResourceKeys.Text273());
            map.Add(Core2.ResourceKeys.Key274(), Core2.ResourceKeys.Text274());
            map.Add(Core2.ResourceKeys.Key275(), Core2.ResourceKeys.Text275());
            map.Add(Core2.ResourceKeys.Key276(), Core2.ResourceKeys.Text276());
            map.Add(Core2.ResourceKeys.Key277(), Core2.ResourceKeys.Text277());
            map.Add(Core2.ResourceKeys.Key278(), Core2.ResourceKeys.Text278());
            map.Add(Core2.ResourceKeys.Key279(), Core2.ResourceKeys.Text279());
            map.Add(Core2.ResourceKeys.Key280(), Core2.ResourceKeys.Text280());
            map.Add(Core2.ResourceKeys.Key281(), Core2.ResourceKeys.Text281());
            map.Add(Core2.ResourceKeys.Key282(), Core2.ResourceKeys.Text282());
            map.Add(Core2.ResourceKeys.Key283(), Core2.ResourceKeys.Text283());
            map.Add(Core2.ResourceKeys.Key284(), Core2.ResourceKeys.Text284());
            map.Add(Core2.ResourceKeys.Key285(), Core2.ResourceKeys.Text285());
            map.Add(Core2.ResourceKeys.Key286(), Core2.ResourceKeys.Text286());
            map.Add(Core2.ResourceKeys.Key287(), Core2.ResourceKeys.Text287());
            map.Add(Core2.ResourceKeys.Key288(), Core2.ResourceKeys.Text288());
            map.Add(Core2.ResourceKeys.Key289(), Core2.ResourceKeys.Text289());
            map.Add(Core2.ResourceKeys.Key290(), Core2.ResourceKeys.Text290());
            map.Add(Core2.ResourceKeys.Key291(), Core2.ResourceKeys.Text291());
            map.Add(Core2.ResourceKeys.Key292(), Core2.ResourceKeys.Text292());
            map.Add(Core2.ResourceKeys.Key293(), Core2.ResourceKeys.Text293());
            map.Add(Core2.ResourceKeys.Key294(), Core2.ResourceKeys.Text294());
            map.Add(Core2.ResourceKeys.Key295(), Core2.ResourceKeys.Text295());
            map.Add(Core2.ResourceKeys.Key296(), Core2.ResourceKeys.Text296());
            map.Add(Core2.ResourceKeys.Key297(), Core2.ResourceKeys.Text297());
            map.Add(Core2.ResourceKeys.Key298(), Core2.ResourceKeys.Text298());
            map.Add(Core2.ResourceKeys.Key299(), Core2.ResourceKeys.Text299());
            map.Add(Core2.ResourceKeys.Key300(), Core2.ResourceKeys.Text300());
        }
        /// <summary>
        /// Adds pairs 301 to 400, and like AddPart1 it pairs every key with the text of its own
        /// number. Text359 from this range is read again for Key655 in AddPart7.
        /// </summary>
        void AddPart4(Dictionary<string, string> map)
        {
            // The map stores the string each Text method returns at the moment its Add runs. A
            // lookup of Key301's string gives the Text301 result from the time Populate ran, and
            // later changes in what Text301 would return do not reach the map.
            map.Add(Core2.ResourceKeys.Key301(), Core2.ResourceKeys.Text301());
            map.Add(Core2.ResourceKeys.Key302(), Core2.ResourceKeys.Text302());
            map.Add(Core2.ResourceKeys.Key303(), Core2.ResourceKeys.Text303());
            map.Add(Core2.ResourceKeys.Key304(), Core2.ResourceKeys.Text304());
            map.Add(Core2.ResourceKeys.Key305(), Core2.ResourceKeys.Text305());
            map.Add(Core2.ResourceKeys.Key306(), Core2.ResourceKeys.Text306());
            map.Add(Core2.ResourceKeys.Key307(), Core2.ResourceKeys.Text307());
            map.Add(Core2.ResourceKeys.Key308(), Core2.ResourceKeys.Text308());
            map.Add(Core2.ResourceKeys.Key309(), Core2.ResourceKeys.Text309());
            map.Add(Core2.ResourceKeys.Key310(), Core2.ResourceKeys.Text310());
            map.Add(Core2.ResourceKeys.Key311(), Core2.ResourceKeys.Text311());
            map.Add(Core2.ResourceKeys.Key312(), Core2.ResourceKeys.Text312());
            map.Add(Core2.ResourceKeys.Key313(), Core2.ResourceKeys.Text313());
            map.Add(Core2.ResourceKeys.Key314(), Core2.ResourceKeys.Text314());
            map.Add(Core2.ResourceKeys.Key315(), Core2.ResourceKeys.Text315());
            map.Add(Core2.ResourceKeys.Key316(), Core2.ResourceKeys.Text316());
            map.Add(Core2.ResourceKeys.Key317(), Core2.ResourceKeys.Text317());
            map.Add(Core2.ResourceKeys.Key318(), Core2.ResourceKeys.Text318());
            map.Add(Core2.ResourceKeys.Key319(), Core2.ResourceKeys.Text319());
            map.Add(Core2.ResourceKeys.Key320(), Core2.ResourceKeys.Text320());
            map.Add(Core2.ResourceKeys.Key321(), Core2.ResourceKeys.Text321());
            map.Add(Core2.ResourceKeys.Key322(), Core2.ResourceKeys.Text322());
            map.Add(Core2.ResourceKeys.Key323(), Core2.ResourceKeys.Text323());
            map.Add(Core2.ResourceKeys.Key324(), Core2.ResourceKeys.Text324());
            map.Add(Core2.ResourceKeys.Key325(), Core2.ResourceKeys.Text325());
            map.Add(Core2.ResourceKeys.Key326(), Core2.ResourceKeys.Text326());
            map.Add(Core2.ResourceKeys.Key327(), Core2.ResourceKeys.Text327());
            map.Add(Core2.ResourceKeys.Key328(), Core2.ResourceKeys.Text328());
            map.Add(Core2.ResourceKeys.Key329(), Core2.ResourceKeys.Text329());
            map.Add(Core2.ResourceKeys.Key330(), Core2.ResourceKeys.Text330());
            map.Add(Core2.ResourceKeys.Key331(), Core2.ResourceKeys.Text331());
            map.Add(Core2.ResourceKeys.Key332(), Core2.ResourceKeys.Text332());
            map.Add(Core2.ResourceKeys.Key333(), Core2.ResourceKeys.Text333());
            map.Add(Core2.ResourceKeys.Key334(), Core2.ResourceKeys.Text334());
            map.Add(Core2.ResourceKeys.Key335(), Core2.ResourceKeys.Text335());
            map.Add(Core2.ResourceKeys.Key336(), Core2.ResourceKeys.Text336());
            map.Add(Core2.ResourceKeys.Key337(), Core2.ResourceKeys.Text337());
            map.Add(Core2.ResourceKeys.Key338(), Core2.ResourceKeys.Text338());
            map.Add(Core2.ResourceKeys.Key339(), Core2.ResourceKeys.Text339());
            map.Add(Core2.ResourceKeys.Key340(), Core2.ResourceKeys.Text340());
            map.Add(Core2.ResourceKeys.Key341(), Core2.ResourceKeys.Text341());
            map.Add(Core2.ResourceKeys.Key342(), Core2.ResourceKeys.Text342());
            map.Add(Core2.ResourceKeys.Key343(), Core2.ResourceKeys.Text343());
            map.Add(Core2.ResourceKeys.Key344(), Core2.ResourceKeys.Text344());
            map.Add(Core2.ResourceKeys.Key345(), Core2.ResourceKeys.Text345());
            map.Add(Core2.ResourceKeys.Key346(), Core2.ResourceKeys.Text346());
            map.Add(Core2.ResourceKeys.Key347(), Core2.ResourceKeys.Text347());
            map.Add(Core2.ResourceKeys.Key348(), Core2.ResourceKeys.Text348());
            map.Add(Core2.ResourceKeys.Key349(), Core2.ResourceKeys.Text349());
            map.Add(Core2.ResourceKeys.Key350(), Core2.ResourceKeys.Text350());
            map.Add(Core2.ResourceKeys.Key351(), Core2.ResourceKeys.Text351());
            map.Add(Core2.ResourceKeys.Key352(), Core2.ResourceKeys.Text352());
            map.Add(Core2.ResourceKeys.Key353(), Core2.ResourceKeys.Text353());
            map.Add(Core2.ResourceKeys.Key354(), Core2.ResourceKeys.Text354());
            map.Add(Core2.ResourceKeys.Key355(), Core2.ResourceKeys.Text355());
            map.Add(Core2.ResourceKeys.Key356(), Core2.ResourceKeys.Text356());
            map.Add(Core2.ResourceKeys.Key357(), Core2.ResourceKeys.Text357());
            map.Add(Core2.ResourceKeys.Key358(), Core2.ResourceKeys.Text358());
            map.Add(Core2.ResourceKeys.Key359(), Core2.ResourceKeys.Text359());
            map.Add(Core2.ResourceKeys.Key360(), Core2.ResourceKeys.Text360());
            map.Add(Core2.ResourceKeys.Key361(), Core2.ResourceKeys.Text361());
            map.Add(Core2.ResourceKeys.Key362(), Core2.ResourceKeys.Text362());
            map.Add(Core2.ResourceKeys.Key363(), Core2.ResourceKeys.Text363());
            map.Add(Core2.ResourceKeys.Key364(), Core2.ResourceKeys.Text364());
            map.Add(Core2.ResourceKeys.Key365(), Core2.ResourceKeys.Text365());
            map.Add(Core2.ResourceKeys.Key366(), Core2.ResourceKeys.Text366());
            map.Add(Core2.ResourceKeys.Key367(), Core2.ResourceKeys.Text367());
            map.Add(Core2.ResourceKeys.Key368(), Core2.ResourceKeys.Text368());
            map.Add(Core2.ResourceKeys.Key369(), Core2.ResourceKeys.Text369());
            map.Add(Core2.ResourceKeys.Key370(), Core2.ResourceKeys.Text370());
            map.Add(Core2.ResourceKeys.Key371(), Core2.ResourceKeys.Text371());
            map.Add(Core2.ResourceKeys.Key372(), Core2.ResourceKeys.Text372());
            map.Add(Core2.ResourceKeys.Key373(), Core2.ResourceKeys.Text373());
            map.Add(Core2.ResourceKeys.Key374(), Core2.ResourceKeys.Text374());
            map.Add(Core2.ResourceKeys.Key375(), Core2.ResourceKeys.Text375());
            map.Add(Core2.ResourceKeys.Key376(), Core2.ResourceKeys.Text376());
            map.Add(Core2.ResourceKeys.Key377(), Core2.ResourceKeys.Text377());
            map.Add(Core2.ResourceKeys.Key378(), Core2.ResourceKeys.Text378());
            map.Add(Core2.ResourceKeys.Key379(), Core2.ResourceKeys.Text379());
            map.Add(Core2.ResourceKeys.Key380(), Core2.ResourceKeys.Text380());
            map.Add(Core2.ResourceKeys.Key381(), Core2.ResourceKeys.Text381());
            map.Add(Core2.ResourceKeys.Key382(), Core2.ResourceKeys.Text382());
            map.Add(Core2.ResourceKeys.Key383(), Core2.ResourceKeys.Text383());
            map.Add(Core2.ResourceKeys.Key384(), Core2.ResourceKeys.Text384());
            map.Add(Core2.ResourceKeys.Key385(), Core2.ResourceKeys.Text385());
            map.Add(Core2.ResourceKeys.Key386(), Core2.ResourceKeys.Text386());
            map.Add(Core2.ResourceKeys.Key387(), Core2.ResourceKeys.Text387());
            map.Add(Core2.ResourceKeys.Key388(), Core2.ResourceKeys.Text388());
            map.Add(Core2.ResourceKeys.Key389(), Core2.ResourceKeys.Text389());
            map.Add(Core2.ResourceKeys.Key390(), Core2.ResourceKeys.Text390());
            map.Add(Core2.ResourceKeys.Key391(), Core2.ResourceKeys.Text391());
            map.Add(Core2.ResourceKeys.Key392(), Core2.ResourceKeys.Text392());
            map.Add(Core2.ResourceKeys.Key393(), Core2.ResourceKeys.Text393());
            map.Add(Core2.ResourceKeys.Key394(), Core2.ResourceKeys.Text394());
            map.Add(Core2.ResourceKeys.Key395(), Core2.ResourceKeys.Text395());
            map.Add(Core2.ResourceKeys.Key396(), Core2.ResourceKeys.Text396());
            map.Add(Core2.ResourceKeys.Key397(), Core2.ResourceKeys.Text397());
            map.Add(Core2.ResourceKeys.Key398(), Core2.ResourceKeys.Text398());
            map.Add(Core2.ResourceKeys.Key399(), Core2.ResourceKeys.Text399());
            map.Add(Core2.ResourceKeys.Key400(), Core2.ResourceKeys.Text400());
        }
        /// <summary>
        /// Adds pairs 401 to 500, and Key412 is the one entry here that uses another number's text.
        /// Text413 and Text452 from this block are read again for Key508 in AddPart6 and Key656 in
        /// AddPart7.
        /// </summary>
        void AddPart5(Dictionary<string, string> map)
        {
            map.Add(Core2.ResourceKeys.Key401(), Core2.ResourceKeys.Text401());
            map.Add(Core2.ResourceKeys.Key402(), Core2.ResourceKeys.Text402());
            map.Add(Core2.ResourceKeys.Key403(), Core2.ResourceKeys.Text403());
            map.Add(Core2.ResourceKeys.Key404(), Core2.ResourceKeys.Text404());
            map.Add(Core2.ResourceKeys.Key405(), Core2.ResourceKeys.Text405());
            map.Add(Core2.ResourceKeys.Key406(), Core2.ResourceKeys.Text406());
            map.Add(Core2.ResourceKeys.Key407(), Core2.ResourceKeys.Text407());
            map.Add(Core2.ResourceKeys.Key408(), Core2.ResourceKeys.Text408());
            map.Add(Core2.ResourceKeys.Key409(), Core2.ResourceKeys.Text409());
            map.Add(Core2.ResourceKeys.Key410(), Core2.ResourceKeys.Text410());
            map.Add(Core2.ResourceKeys.Key411(), Core2.ResourceKeys.Text411());
            // Key412 is paired with Text406, the text given to Key406 six lines earlier, so one
            // Text method feeds two keys within this block.
            map.Add(Core2.ResourceKeys.Key412(), Core2.ResourceKeys.Text406());
            // Text413 is called here for Key413 and called again in AddPart6 for Key508.
            map.Add(Core2.ResourceKeys.Key413(), Core2.ResourceKeys.Text413());
            map.Add(Core2.ResourceKeys.Key414(), Core2.ResourceKeys.Text414());
            map.Add(Core2.ResourceKeys.Key415(), Core2.ResourceKeys.Text415());
            map.Add(Core2.ResourceKeys.Key416(), Core2.ResourceKeys.Text416());
            map.Add(Core2.ResourceKeys.Key417(), Core2.ResourceKeys.Text417());
            map.Add(Core2.ResourceKeys.Key418(), Core2.ResourceKeys.Text418());
            map.Add(Core2.ResourceKeys.Key419(), Core2.ResourceKeys.Text419());
            map.Add(Core2.ResourceKeys.Key420(), Core2.ResourceKeys.Text420());
            map.Add(Core2.ResourceKeys.Key421(), Core2.ResourceKeys.Text421());
            map.Add(Core2.ResourceKeys.Key422(), Core2.ResourceKeys.Text422());
            map.Add(Core2.ResourceKeys.Key423(), Core2.ResourceKeys.Text423());
            map.Add(Core2.ResourceKeys.Key424(), Core2.ResourceKeys.Text424());
            map.Add(Core2.ResourceKeys.Key425(), Core2.ResourceKeys.Text425());
            map.Add(Core2.ResourceKeys.Key426(), Core2.ResourceKeys.Text426());
            map.Add(Core2.ResourceKeys.Key427(), Core2.ResourceKeys.Text427());
            map.Add(Core2.ResourceKeys.Key428(), Core2.ResourceKeys.Text428());
            map.Add(Core2.ResourceKeys.Key429(), Core2.ResourceKeys.Text429());
            map.Add(Core2.ResourceKeys.Key430(), Core2.ResourceKeys.Text430());
            map.Add(Core2.ResourceKeys.Key431(), Core2.ResourceKeys.Text431());
            map.Add(Core2.ResourceKeys.Key432(), Core2.ResourceKeys.Text432());
            map.Add(Core2.ResourceKeys.Key433(), Core2.ResourceKeys.Text433());
            map.Add(Core2.ResourceKeys.Key434(), Core2.ResourceKeys.Text434());
            map.Add(Core2.ResourceKeys.Key435(), Core2.ResourceKeys.Text435());
            map.Add(Core2.ResourceKeys.Key436(), Core2.ResourceKeys.Text436());
            map.Add(Core2.ResourceKeys.Key437(), Core2.ResourceKeys.Text437());
            map.Add(Core2.ResourceKeys.Key438(), Core2.ResourceKeys.Text438());
            map.Add(Core2.ResourceKeys.Key439(), Core2.ResourceKeys.Text439());
            map.Add(Core2.ResourceKeys.Key440(), Core2.ResourceKeys.Text440());
            map.Add(Core2.ResourceKeys.Key441(), Core2.ResourceKeys.Text441());
            map.Add(Core2.ResourceKeys.Key442(), Core2.ResourceKeys.Text442());
            map.Add(Core2.ResourceKeys.Key443(), Core2.ResourceKeys.Text443());
            map.Add(Core2.ResourceKeys.Key444(), Core2.ResourceKeys.Text444());
            map.Add(Core2.ResourceKeys.Key445(), Core2.ResourceKeys.Text445());
            map.Add(Core2.ResourceKeys.Key446(), Core2.ResourceKeys.Text446());
            map.Add(Core2.ResourceKeys.Key447(), Core2.ResourceKeys.Text447());
            map.Add(Core2.ResourceKeys.Key448(), Core2.ResourceKeys.Text448());
            map.Add(Core2.ResourceKeys.Key449(), Core2.ResourceKeys.Text449());
            map.Add(Core2.ResourceKeys.Key450(), Core2.ResourceKeys.Text450());
            map.Add(Core2.ResourceKeys.Key451(), Core2.ResourceKeys.Text451());
            map.Add(Core2.ResourceKeys.Key452(), Core2.ResourceKeys.Text452());
            map.Add(Core2.ResourceKeys.Key453(), Core2.ResourceKeys.Text453());
            map.Add(Core2.ResourceKeys.Key454(), Core2.ResourceKeys.Text454());
            map.Add(Core2.ResourceKeys.Key455(), Core2.ResourceKeys.Text455());
            map.Add(Core2.ResourceKeys.Key456(), Core2.ResourceKeys.Text456());
            map.Add(Core2.ResourceKeys.Key457(), Core2.ResourceKeys.Text457());
            map.Add(Core2.ResourceKeys.Key458(), Core2.ResourceKeys.Text458());
            map.Add(Core2.ResourceKeys.Key459(), Core2.ResourceKeys.Text459());
            map.Add(Core2.ResourceKeys.Key460(), Core2.ResourceKeys.Text460());
            map.Add(Core2.ResourceKeys.Key461(), Core2.ResourceKeys.Text461());
            map.Add(Core2.ResourceKeys.Key462(), Core2.ResourceKeys.Text462());
            map.Add(Core2.ResourceKeys.Key463(), Core2.ResourceKeys.Text463());
            map.Add(Core2.ResourceKeys.Key464(), Core2.ResourceKeys.Text464());
            map.Add(Core2.ResourceKeys.Key465(), Core2.ResourceKeys.Text465());
            map.Add(Core2.ResourceKeys.Key466(), Core2.ResourceKeys.Text466());
            map.Add(Core2.ResourceKeys.Key467(), Core2.ResourceKeys.Text467());
            map.Add(Core2.ResourceKeys.Key468(), Core2.ResourceKeys.Text468());
            map.Add(Core2.ResourceKeys.Key469(), Core2.ResourceKeys.Text469());
            map.Add(Core2.ResourceKeys.Key470(), Core2.ResourceKeys.Text470());
            map.Add(Core2.ResourceKeys.Key471(), Core2.ResourceKeys.Text471());
            map.Add(Core2.ResourceKeys.Key472(), Core2.ResourceKeys.Text472());
            map.Add(Core2.ResourceKeys.Key473(), Core2.ResourceKeys.Text473());
            map.Add(Core2.ResourceKeys.Key474(), Core2.ResourceKeys.Text474());
            map.Add(Core2.ResourceKeys.Key475(), Core2.ResourceKeys.Text475());
            map.Add(Core2.ResourceKeys.Key476(), Core2.ResourceKeys.Text476());
            map.Add(Core2.ResourceKeys.Key477(), Core2.ResourceKeys.Text477());
            map.Add(Core2.ResourceKeys.Key478(), Core2.ResourceKeys.Text478());
            map.Add(Core2.ResourceKeys.Key479(), Core2.ResourceKeys.Text479());
            map.Add(Core2.ResourceKeys.Key480(), Core2.ResourceKeys.Text480());
            map.Add(Core2.ResourceKeys.Key481(), Core2.ResourceKeys.Text481());
            map.Add(Core2.ResourceKeys.Key482(), Core2.ResourceKeys.Text482());
            map.Add(Core2.ResourceKeys.Key483(), Core2.ResourceKeys.Text483());
            map.Add(Core2.ResourceKeys.Key484(), Core2.ResourceKeys.Text484());
            map.Add(Core2.ResourceKeys.Key485(), Core2.ResourceKeys.Text485());
            map.Add(Core2.ResourceKeys.Key486(), Core2.ResourceKeys.Text486());
            map.Add(Core2.ResourceKeys.Key487(), Core2.ResourceKeys.Text487());
            map.Add(Core2.ResourceKeys.Key488(), Core2.ResourceKeys.Text488());
            map.Add(Core2.ResourceKeys.Key489(), Core2.ResourceKeys.Text489());
            map.Add(Core2.ResourceKeys.Key490(), Core2.ResourceKeys.Text490());
            map.Add(Core2.ResourceKeys.Key491(), Core2.ResourceKeys.Text491());
            map.Add(Core2.ResourceKeys.Key492(), Core2.ResourceKeys.Text492());
            map.Add(Core2.ResourceKeys.Key493(), Core2.ResourceKeys.Text493());
            map.Add(Core2.ResourceKeys.Key494(), Core2.ResourceKeys.Text494());
            map.Add(Core2.ResourceKeys.Key495(), Core2.ResourceKeys.Text495());
            map.Add(Core2.ResourceKeys.Key496(), Core2.ResourceKeys.Text496());
            map.Add(Core2.ResourceKeys.Key497(), Core2.ResourceKeys.Text497());
            map.Add(Core2.ResourceKeys.Key498(), Core2.ResourceKeys.Text498());
            map.Add(Core2.ResourceKeys.Key499(), Core2.ResourceKeys.Text499());
            map.Add(Core2.ResourceKeys.Key500(), Core2.ResourceKeys.Text500());
        }
        /// <summary>
        /// Adds pairs 501 to 600, where five keys take a text of another number: Key508, Key518,
        /// Key525, Key530 and Key544. Their sources come from AddPart1, AddPart3, AddPart5 and this
        /// block. Text514 from this range is read again for Key653 in AddPart7.
        /// </summary>
        void AddPart6(Dictionary<string, string> map)
        {
            map.Add(Core2.ResourceKeys.Key501(), Core2.ResourceKeys.Text501());
            map.Add(Core2.ResourceKeys.Key502(), Core2.ResourceKeys.Text502());
            map.Add(Core2.ResourceKeys.Key503(), Core2.ResourceKeys.Text503());
            map.Add(Core2.ResourceKeys.Key504(), Core2.ResourceKeys.Text504());
            map.Add(Core2.ResourceKeys.Key505(), Core2.ResourceKeys.Text505());
            map.Add(Core2.ResourceKeys.Key506(), Core2.ResourceKeys.Text506());
            map.Add(Core2.ResourceKeys.Key507(), Core2.ResourceKeys.Text507());
            // Key508 takes Text413 from AddPart5, so it shares a text source with Key413 even
            // though it is added a whole part later.
            map.Add(Core2.ResourceKeys.Key508(), Core2.ResourceKeys.Text413());
            map.Add(Core2.ResourceKeys.Key509(), Core2.ResourceKeys.Text509());
            map.Add(Core2.ResourceKeys.Key510(), Core2.ResourceKeys.Text510());
            map.Add(Core2.ResourceKeys.Key511(), Core2.ResourceKeys.Text511());
            map.Add(Core2.ResourceKeys.Key512(), Core2.ResourceKeys.Text512());
            map.Add(Core2.ResourceKeys.Key513(), Core2.ResourceKeys.Text513());
            map.Add(Core2.ResourceKeys.Key514(), Core2.ResourceKeys.Text514());
            map.Add(Core2.ResourceKeys.Key515(), Core2.ResourceKeys.Text515());
            map.Add(Core2.ResourceKeys.Key516(), Core2.ResourceKeys.Text516());
            map.Add(Core2.ResourceKeys.Key517(), Core2.ResourceKeys.Text517());
            // Key518 reaches back to Text005 in AddPart1, so Text005 is called twice per Populate
            // run and feeds both Key005 and Key518.
            map.Add(Core2.ResourceKeys.Key518(), Core2.ResourceKeys.Text005());
            map.Add(Core2.ResourceKeys.Key519(), Core2.ResourceKeys.Text519());
            map.Add(Core2.ResourceKeys.Key520(), Core2.ResourceKeys.Text520());
            map.Add(Core2.ResourceKeys.Key521(), Core2.ResourceKeys.Text521());
            map.Add(Core2.ResourceKeys.Key522(), Core2.ResourceKeys.Text522());
            map.Add(Core2.ResourceKeys.Key523(), Core2.ResourceKeys.Text523());
            map.Add(Core2.ResourceKeys.Key524(), Core2.ResourceKeys.Text524());
            // Key525 is paired with Text257, the same method that supplies Key257 in AddPart3.
            map.Add(Core2.ResourceKeys.Key525(), Core2.ResourceKeys.Text257());
            map.Add(Core2.ResourceKeys.Key526(), Core2.ResourceKeys.Text526());
            map.Add(Core2.ResourceKeys.Key527(), Core2.ResourceKeys.Text527());
            map.Add(Core2.ResourceKeys.Key528(), Core2.ResourceKeys.Text528());
            map.Add(Core2.ResourceKeys.Key529(), Core2.ResourceKeys.Text529());
            // Key530 is paired with Text527, the method called for Key527 three entries earlier in
            // this block.
            map.Add(Core2.ResourceKeys.Key530(), Core2.ResourceKeys.Text527());
            map.Add(Core2.ResourceKeys.Key531(), Core2.ResourceKeys.Text531());
            map.Add(Core2.ResourceKeys.Key532(), Core2.ResourceKeys.Text532());
            map.Add(Core2.ResourceKeys.Key533(), Core2.ResourceKeys.Text533());
            map.Add(Core2.ResourceKeys.Key534(), Core2.ResourceKeys.Text534());
            map.Add(Core2.ResourceKeys.Key535(), Core2.ResourceKeys.Text535());
            map.Add(Core2.ResourceKeys.Key536(), Core2.ResourceKeys.Text536());
            map.Add(Core2.ResourceKeys.Key537(), Core2.ResourceKeys.Text537());
            map.Add(Core2.ResourceKeys.Key538(), Core2.ResourceKeys.Text538());
            map.Add(Core2.ResourceKeys.Key539(), Core2.ResourceKeys.Text539());
            map.Add(Core2.ResourceKeys.Key540(), Core2.ResourceKeys.Text540());
            map.Add(Core2.ResourceKeys.Key541(), Core2.ResourceKeys.Text541());
            map.Add(Core2.ResourceKeys.Key542(), Core2.ResourceKeys.Text542());
            map.Add(Core2.ResourceKeys.Key543(), Core2.ResourceKeys.Text543());
            // Key544 is paired with Text260 from AddPart3, so it shares its text source with
            // Key260.
            map.Add(Core2.ResourceKeys.Key544(), Core2.ResourceKeys.Text260());
            map.Add(Core2.ResourceKeys.Key545(), Core2.ResourceKeys.Text545());
            map.Add(Core2.ResourceKeys.Key546(), Core2.ResourceKeys.Text546());
            map.Add(Core2.ResourceKeys.Key547(), Core2.ResourceKeys.Text547());
            map.Add(Core2.ResourceKeys.Key548(), Core2.ResourceKeys.Text548());
            map.Add(Core2.ResourceKeys.Key549(), Core2.ResourceKeys.Text549());
            map.Add(Core2.ResourceKeys.Key550(), Core2.ResourceKeys.Text550());
            map.Add(Core2.ResourceKeys.Key551(), Core2.ResourceKeys.Text551());
            map.Add(Core2.ResourceKeys.Key552(), Core2.ResourceKeys.Text552());
            map.Add(Core2.ResourceKeys.Key553(), Core2.ResourceKeys.Text553());
            map.Add(Core2.ResourceKeys.Key554(), Core2.ResourceKeys.Text554());
            map.Add(Core2.ResourceKeys.Key555(), Core2.ResourceKeys.Text555());
            map.Add(Core2.ResourceKeys.Key556(), Core2.ResourceKeys.Text556());
            map.Add(Core2.ResourceKeys.Key557(), Core2.ResourceKeys.Text557());
            map.Add(Core2.ResourceKeys.Key558(), Core2.ResourceKeys.Text558());
            map.Add(Core2.ResourceKeys.Key559(), Core2.ResourceKeys.Text559());
            map.Add(Core2.ResourceKeys.Key560(), Core2.ResourceKeys.Text560());
            map.Add(Core2.ResourceKeys.Key561(), Core2.ResourceKeys.Text561());
            map.Add(Core2.ResourceKeys.Key562(), Core2.ResourceKeys.Text562());
            map.Add(Core2.ResourceKeys.Key563(), Core2.ResourceKeys.Text563());
            map.Add(Core2.ResourceKeys.Key564(), Core2.ResourceKeys.Text564());
            map.Add(Core2.ResourceKeys.Key565(), Core2.ResourceKeys.Text565());
            map.Add(Core2.ResourceKeys.Key566(), Core2.ResourceKeys.Text566());
            map.Add(Core2.ResourceKeys.Key567(), Core2.ResourceKeys.Text567());
            map.Add(Core2.ResourceKeys.Key568(), Core2.ResourceKeys.Text568());
            map.Add(Core2.ResourceKeys.Key569(), Core2.ResourceKeys.Text569());
            map.Add(Core2.ResourceKeys.Key570(), Core2.ResourceKeys.Text570());
            map.Add(Core2.ResourceKeys.Key571(), Core2.ResourceKeys.Text571());
            map.Add(Core2.ResourceKeys.Key572(), Core2.ResourceKeys.Text572());
            map.Add(Core2.ResourceKeys.Key573(), Core2.ResourceKeys.Text573());
            map.Add(Core2.ResourceKeys.Key574(), Core2.ResourceKeys.Text574());
            map.Add(Core2.ResourceKeys.Key575(), Core2.ResourceKeys.Text575());
            map.Add(Core2.ResourceKeys.Key576(), Core2.ResourceKeys.Text576());
            map.Add(Core2.ResourceKeys.Key577(), Core2.ResourceKeys.Text577());
            map.Add(Core2.ResourceKeys.Key578(), Core2.ResourceKeys.Text578());
            map.Add(Core2.ResourceKeys.Key579(), Core2.ResourceKeys.Text579());
            map.Add(Core2.ResourceKeys.Key580(), Core2.ResourceKeys.Text580());
            map.Add(Core2.ResourceKeys.Key581(), Core2.ResourceKeys.Text581());
            map.Add(Core2.ResourceKeys.Key582(), Core2.ResourceKeys.Text582());
            map.Add(Core2.ResourceKeys.Key583(), Core2.ResourceKeys.Text583());
            map.Add(Core2.ResourceKeys.Key584(), Core2.ResourceKeys.Text584());
            map.Add(Core2.ResourceKeys.Key585(), Core2.ResourceKeys.Text585());
            map.Add(Core2.ResourceKeys.Key586(), Core2.ResourceKeys.Text586());
            map.Add(Core2.ResourceKeys.Key587(), Core2.ResourceKeys.Text587());
            map.Add(Core2.ResourceKeys.Key588(), Core2.ResourceKeys.Text588());
            map.Add(Core2.ResourceKeys.Key589(), Core2.ResourceKeys.Text589());
            map.Add(Core2.ResourceKeys.Key590(), Core2.ResourceKeys.Text590());
            map.Add(Core2.ResourceKeys.Key591(), Core2.ResourceKeys.Text591());
            map.Add(Core2.ResourceKeys.Key592(), Core2.ResourceKeys.Text592());
            map.Add(Core2.ResourceKeys.Key593(), Core2.ResourceKeys.Text593());
            map.Add(Core2.ResourceKeys.Key594(), Core2.ResourceKeys.Text594());
            map.Add(Core2.ResourceKeys.Key595(), Core2.ResourceKeys.Text595());
            map.Add(Core2.ResourceKeys.Key596(), Core2.ResourceKeys.Text596());
            map.Add(Core2.ResourceKeys.Key597(), Core2.ResourceKeys.Text597());
            map.Add(Core2.ResourceKeys.Key598(), Core2.ResourceKeys.Text598());
            map.Add(Core2.ResourceKeys.Key599(), Core2.ResourceKeys.Text599());
            map.Add(Core2.ResourceKeys.Key600(), Core2.ResourceKeys.Text600());
        }
        /// <summary>
        /// Adds pairs 601 to 694, the last and shortest block, and the one with the most borrowed
        /// texts. Ten keys here take a text of another number: Key637, Key653, Key655 to Key658,
        /// Key661, Key663, Key668 and Key669. Their sources come from every one of the seven parts,
        /// including this one.
        /// </summary>
        void AddPart7(Dictionary<string, string> map)
        {
            // With an initially empty map and no failures, Count is 600 when this line runs and
            // 694 after the last Add in this method.
            map.Add(Core2.ResourceKeys.Key601(), Core2.ResourceKeys.Text601());
            map.Add(Core2.ResourceKeys.Key602(), Core2.ResourceKeys.Text602());
            map.Add(Core2.ResourceKeys.Key603(), Core2.ResourceKeys.Text603());
            map.Add(Core2.ResourceKeys.Key604(), Core2.ResourceKeys.Text604());
            map.Add(Core2.ResourceKeys.Key605(), Core2.ResourceKeys.Text605());
            map.Add(Core2.ResourceKeys.Key606(), Core2.ResourceKeys.Text606());
            map.Add(Core2.ResourceKeys.Key607(), Core2.ResourceKeys.Text607());
            map.Add(Core2.ResourceKeys.Key608(), Core2.ResourceKeys.Text608());
            map.Add(Core2.ResourceKeys.Key609(), Core2.ResourceKeys.Text609());
            map.Add(Core2.ResourceKeys.Key610(), Core2.ResourceKeys.Text610());
            map.Add(Core2.ResourceKeys.Key611(), Core2.ResourceKeys.Text611());
            map.Add(Core2.ResourceKeys.Key612(), Core2.ResourceKeys.Text612());
            map.Add(Core2.ResourceKeys.Key613(), Core2.ResourceKeys.Text613());
            map.Add(Core2.ResourceKeys.Key614(), Core2.ResourceKeys.Text614());
            map.Add(Core2.ResourceKeys.Key615(), Core2.ResourceKeys.Text615());
            map.Add(Core2.ResourceKeys.Key616(), Core2.ResourceKeys.Text616());
            map.Add(Core2.ResourceKeys.Key617(), Core2.ResourceKeys.Text617());
            map.Add(Core2.ResourceKeys.Key618(), Core2.ResourceKeys.Text618());
            map.Add(Core2.ResourceKeys.Key619(), Core2.ResourceKeys.Text619());
            map.Add(Core2.ResourceKeys.Key620(), Core2.ResourceKeys.Text620());
            map.Add(Core2.ResourceKeys.Key621(), Core2.ResourceKeys.Text621());
            map.Add(Core2.ResourceKeys.Key622(), Core2.ResourceKeys.Text622());
            map.Add(Core2.ResourceKeys.Key623(), Core2.ResourceKeys.Text623());
            map.Add(Core2.ResourceKeys.Key624(), Core2.ResourceKeys.Text624());
            map.Add(Core2.ResourceKeys.Key625(), Core2.ResourceKeys.Text625());
            map.Add(Core2.ResourceKeys.Key626(), Core2.ResourceKeys.Text626());
            map.Add(Core2.ResourceKeys.Key627(), Core2.ResourceKeys.Text627());
            map.Add(Core2.ResourceKeys.Key628(), Core2.ResourceKeys.Text628());
            map.Add(Core2.ResourceKeys.Key629(), Core2.ResourceKeys.Text629());
            map.Add(Core2.ResourceKeys.Key630(), Core2.ResourceKeys.Text630());
            map.Add(Core2.ResourceKeys.Key631(), Core2.ResourceKeys.Text631());
            map.Add(Core2.ResourceKeys.Key632(), Core2.ResourceKeys.Text632());
            map.Add(Core2.ResourceKeys.Key633(), Core2.ResourceKeys.Text633());
            map.Add(Core2.ResourceKeys.Key634(), Core2.ResourceKeys.Text634());
            map.Add(Core2.ResourceKeys.Key635(), Core2.ResourceKeys.Text635());
            map.Add(Core2.ResourceKeys.Key636(), Core2.ResourceKeys.Text636());
            // Key637 is paired with Text124 from AddPart2, so it shares its text source with
            // Key124.
            map.Add(Core2.ResourceKeys.Key637(), Core2.ResourceKeys.Text124());
            map.Add(Core2.ResourceKeys.Key638(), Core2.ResourceKeys.Text638());
            map.Add(Core2.ResourceKeys.Key639(), Core2.ResourceKeys.Text639());
            map.Add(Core2.ResourceKeys.Key640(), Core2.ResourceKeys.Text640());
            map.Add(Core2.ResourceKeys.Key641(), Core2.ResourceKeys.Text641());
            map.Add(Core2.ResourceKeys.Key642(), Core2.ResourceKeys.Text642());
            map.Add(Core2.ResourceKeys.Key643(), Core2.ResourceKeys.Text643());
            map.Add(Core2.ResourceKeys.Key644(), Core2.ResourceKeys.Text644());
            map.Add(Core2.ResourceKeys.Key645(), Core2.ResourceKeys.Text645());
            map.Add(Core2.ResourceKeys.Key646(), Core2.ResourceKeys.Text646());
            map.Add(Core2.ResourceKeys.Key647(), Core2.ResourceKeys.Text647());
            map.Add(Core2.ResourceKeys.Key648(), Core2.ResourceKeys.Text648());
            map.Add(Core2.ResourceKeys.Key649(), Core2.ResourceKeys.Text649());
            map.Add(Core2.ResourceKeys.Key650(), Core2.ResourceKeys.Text650());
            map.Add(Core2.ResourceKeys.Key651(), Core2.ResourceKeys.Text651());
            map.Add(Core2.ResourceKeys.Key652(), Core2.ResourceKeys.Text652());
            // Key653 is paired with Text514 from AddPart6, the same method that supplies Key514.
            map.Add(Core2.ResourceKeys.Key653(), Core2.ResourceKeys.Text514());
            // Text654 is called here for Key654 and again nine entries later for Key663, so one
            // method feeds two keys in this block.
            map.Add(Core2.ResourceKeys.Key654(), Core2.ResourceKeys.Text654());
            // Key655 to Key658 form a run of four consecutive keys, each borrowing from a
            // different part. This one takes Text359 from AddPart4; the next three take Text452,
            // Text053 and Text178.
            map.Add(Core2.ResourceKeys.Key655(), Core2.ResourceKeys.Text359());
            // Key656 is paired with Text452 from AddPart5, the same method that supplies Key452.
            map.Add(Core2.ResourceKeys.Key656(), Core2.ResourceKeys.Text452());
            // Key657 takes Text053 from AddPart1. At 604 numbers apart, this is the widest gap
            // between a key and its borrowed text in any part.
            map.Add(Core2.ResourceKeys.Key657(), Core2.ResourceKeys.Text053());
            // Key658 takes Text178, and Key661 three lines down takes Text177, so these two
            // AddPart2 texts appear here in reverse order.
            map.Add(Core2.ResourceKeys.Key658(), Core2.ResourceKeys.Text178());
            map.Add(Core2.ResourceKeys.Key659(), Core2.ResourceKeys.Text659());
            map.Add(Core2.ResourceKeys.Key660(), Core2.ResourceKeys.Text660());
            // Key661 is paired with Text177, the method that also supplies Key177 in AddPart2.
            map.Add(Core2.ResourceKeys.Key661(), Core2.ResourceKeys.Text177());
            map.Add(Core2.ResourceKeys.Key662(), Core2.ResourceKeys.Text662());
            // Key663 is paired with Text654, so it holds the value of the method called for Key654
            // nine entries earlier.
            map.Add(Core2.ResourceKeys.Key663(), Core2.ResourceKeys.Text654());
            map.Add(Core2.ResourceKeys.Key664(), Core2.ResourceKeys.Text664());
            map.Add(Core2.ResourceKeys.Key665(), Core2.ResourceKeys.Text665());
            map.Add(Core2.ResourceKeys.Key666(), Core2.ResourceKeys.Text666());
            map.Add(Core2.ResourceKeys.Key667(), Core2.ResourceKeys.Text667());
            // Key668 is paired with Text642, which was already called for Key642 earlier in this
            // block.
            map.Add(Core2.ResourceKeys.Key668(), Core2.ResourceKeys.Text642());
            // Key669 is paired with Text234 from AddPart3, so it shares its text source with
            // Key234.
            map.Add(Core2.ResourceKeys.Key669(), Core2.ResourceKeys.Text234());
            map.Add(Core2.ResourceKeys.Key670(), Core2.ResourceKeys.Text670());
            map.Add(Core2.ResourceKeys.Key671(), Core2.ResourceKeys.Text671());
            map.Add(Core2.ResourceKeys.Key672(), Core2.ResourceKeys.Text672());
            map.Add(Core2.ResourceKeys.Key673(), Core2.ResourceKeys.Text673());
            map.Add(Core2.ResourceKeys.Key674(), Core2.ResourceKeys.Text674());
            map.Add(Core2.ResourceKeys.Key675(), Core2.ResourceKeys.Text675());
            map.Add(Core2.ResourceKeys.Key676(), Core2.ResourceKeys.Text676());
            map.Add(Core2.ResourceKeys.Key677(), Core2.ResourceKeys.Text677());
            map.Add(Core2.ResourceKeys.Key678(), Core2.ResourceKeys.Text678());
            map.Add(Core2.ResourceKeys.Key679(), Core2.ResourceKeys.Text679());
            map.Add(Core2.ResourceKeys.Key680(), Core2.ResourceKeys.Text680());
            map.Add(Core2.ResourceKeys.Key681(), Core2.ResourceKeys.Text681());
            map.Add(Core2.ResourceKeys.Key682(), Core2.ResourceKeys.Text682());
            map.Add(Core2.ResourceKeys.Key683(), Core2.ResourceKeys.Text683());
            map.Add(Core2.ResourceKeys.Key684(), Core2.ResourceKeys.Text684());
            map.Add(Core2.ResourceKeys.Key685(), Core2.ResourceKeys.Text685());
            map.Add(Core2.ResourceKeys.Key686(), Core2.ResourceKeys.Text686());
            map.Add(Core2.ResourceKeys.Key687(), Core2.ResourceKeys.Text687());
            map.Add(Core2.ResourceKeys.Key688(), Core2.ResourceKeys.Text688());
            map.Add(Core2.ResourceKeys.Key689(), Core2.ResourceKeys.Text689());
            map.Add(Core2.ResourceKeys.Key690(), Core2.ResourceKeys.Text690());
            map.Add(Core2.ResourceKeys.Key691(), Core2.ResourceKeys.Text691());
            map.Add(Core2.ResourceKeys.Key692(), Core2.ResourceKeys.Text692());
            map.Add(Core2.ResourceKeys.Key693(), Core2.ResourceKeys.Text693());
            // Key694 is the last pair Populate adds. Once this Add succeeds, the map holds every
            // pair from all seven parts, alongside any entries it held before Populate was called.
            map.Add(Core2.ResourceKeys.Key694(), Core2.ResourceKeys.Text694());
        }
    }
}
