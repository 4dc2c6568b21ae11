/*
 * Fills a caller-supplied string-to-string Dictionary with fixed pairs, where both the key and the
 * value of every pair come from static accessors on Core2.ResourceKeys. Populate is the only entry
 * point: it passes the same dictionary to seven private block methods in a fixed order, and each
 * block makes one Add call per line. The first six blocks add 100 pairs each and the last adds 64,
 * so a run with no exceptions adds 664 entries. No instance state is kept, so the dictionary
 * argument is the only thing the methods share. Dictionary.Add refuses a key it already holds, so
 * every key here must be distinct and absent from the dictionary beforehand, or population stops
 * part-way with an exception.
 */
namespace App.Localization
{
    /// <summary>
    /// Subclass of Services.PopulatorBase whose only contribution is the Populate override. It
    /// declares no fields, so one instance can fill any number of dictionaries, and each call
    /// depends only on the dictionary passed in and on what the ResourceKeys accessors return at
    /// that moment.
    /// </summary>
    internal class SymbolNameMap : Services.PopulatorBase
    {
        /// <summary>
        /// Runs the seven blocks strictly in order and returns nothing; the entries stay in c,
        /// which the caller owns. If the accessors return the same strings on each call, calling
        /// this twice on the same dictionary throws ArgumentException at the first Add of the
        /// second pass, because that key is already present and Add never overwrites. A null c
        /// fails at the first Add, after that line's two accessors have already been evaluated.
        /// </summary>
        internal override void Populate(System.Collections.Generic.Dictionary<string, string> c)
        {
            // AddBlock1 runs first. If any of its Adds throws, blocks 2 to 7 never run, and c
            // keeps whatever entries were added before the failing line, because Add does not undo
            // earlier inserts.
            AddBlock1(c);
            // AddBlock2 starts only after all 100 pairs of AddBlock1 are in. A key here that
            // equals one from AddBlock1 makes the exception come from AddBlock2.
            AddBlock2(c);
            // After this call returns normally, c holds 300 more entries than at the start of
            // Populate (100 from each of the first three blocks).
            AddBlock3(c);
            // Each block only calls Add on the shared dictionary, so moving a line from one block
            // to another leaves the final contents unchanged as long as every key stays distinct.
            // Only the place where a collision surfaces would change.
            AddBlock4(c);
            // AddBlock5 brings the running total to 500 added entries when it completes without an
            // exception.
            AddBlock5(c);
            // AddBlock6 is the last 100-entry block. Afterwards 600 of the 664 pairs are in c.
            AddBlock6(c);
            // AddBlock7 is the shortest block, with 64 entries. Once it returns, Populate is done
            // and c has grown by exactly 664.
            AddBlock7(c);
        }
        /// <summary>
        /// Adds the first 100 pairs. In each line the key accessor runs before the value accessor,
        /// because C# evaluates arguments left to right, and both run before Add is entered. An
        /// exception from either accessor therefore skips that pair and every later one.
        /// </summary>
        private void AddBlock1(System.Collections.Generic.Dictionary<string, string> c)
        {
            // Worked case: if bepn() returns k and bgli() returns v, this line leaves c[k] equal
            // to v. If k is null, Add throws ArgumentNullException. If c already contains k, Add
            // throws ArgumentException and leaves the existing value unchanged.
            c.Add(Core2.ResourceKeys.bepn(), Core2.ResourceKeys.bgli());
            c.Add(Core2.ResourceKeys.bepp(), Core2.ResourceKeys.bglj());
            c.Add(Core2.ResourceKeys.bepr(), Core2.ResourceKeys.bglk());
            // bgll is called again as the value for bfcc in AddBlock2. A Dictionary allows
            // duplicate values, so two keys may share whatever bgll returns without any error.
            c.Add(Core2.ResourceKeys.bept(), Core2.ResourceKeys.bgll());
            c.Add(Core2.ResourceKeys.bepv(), Core2.ResourceKeys.bglm());
            c.Add(Core2.ResourceKeys.bepx(), Core2.ResourceKeys.bgln());
            c.Add(Core2.ResourceKeys.bepz(), Core2.ResourceKeys.bglo());
            // The value accessor here is azku rather than one from the bg run used by the
            // neighbouring lines. Values have no uniqueness rule, so any ResourceKeys accessor can
            // serve as a value.
            c.Add(Core2.ResourceKeys.beqb(), Core2.ResourceKeys.azku());
            c.Add(Core2.ResourceKeys.beqc(), Core2.ResourceKeys.bglp());
            c.Add(Core2.ResourceKeys.beqd(), Core2.ResourceKeys.bglq());
            c.Add(Core2.ResourceKeys.beqf(), Core2.ResourceKeys.bglr());
            c.Add(Core2.ResourceKeys.beqh(), Core2.ResourceKeys.bgls());
            c.Add(Core2.ResourceKeys.beqj(), Core2.ResourceKeys.bglt());
            c.Add(Core2.ResourceKeys.beql(), Core2.ResourceKeys.bglu());
            c.Add(Core2.ResourceKeys.beqn(), Core2.ResourceKeys.bglv());
            c.Add(Core2.ResourceKeys.beqp(), Core2.ResourceKeys.bglw());
            c.Add(Core2.ResourceKeys.beqr(), Core2.ResourceKeys.bglx());
            c.Add(Core2.ResourceKeys.beqt(), Core2.ResourceKeys.bgly());
            c.Add(Core2.ResourceKeys.beqv(), Core2.ResourceKeys.bglz());
            c.Add(Core2.ResourceKeys.beqx(), Core2.ResourceKeys.bgma());
            c.Add(Core2.ResourceKeys.beqz(), Core2.ResourceKeys.bgmb());
            c.Add(Core2.ResourceKeys.berb(), Core2.ResourceKeys.bgmc());
            c.Add(Core2.ResourceKeys.berd(), Core2.ResourceKeys.bgmd());
            c.Add(Core2.ResourceKeys.berf(), Core2.ResourceKeys.bgme());
            c.Add(Core2.ResourceKeys.berh(), Core2.ResourceKeys.bgmf());
            c.Add(Core2.ResourceKeys.berj(), Core2.ResourceKeys.bgmg());
            c.Add(Core2.ResourceKeys.berl(), Core2.ResourceKeys.bgmh());
            c.Add(Core2.ResourceKeys.bern(), Core2.ResourceKeys.bgmi());
            c.Add(Core2.ResourceKeys.berp(), Core2.ResourceKeys.bgmj());
            c.Add(Core2.ResourceKeys.berr(), Core2.ResourceKeys.bgmk());
            c.Add(Core2.ResourceKeys.bert(), Core2.ResourceKeys.bgml());
            c.Add(Core2.ResourceKeys.berv(), Core2.ResourceKeys.bgmm());
            c.Add(Core2.ResourceKeys.berx(), Core2.ResourceKeys.bgmn());
            c.Add(Core2.ResourceKeys.berz(), Core2.ResourceKeys.bgmo());
            c.Add(Core2.ResourceKeys.besb(), Core2.ResourceKeys.bgmp());
            c.Add(Core2.ResourceKeys.besc(), Core2.ResourceKeys.bgmq());
            c.Add(Core2.ResourceKeys.bese(), Core2.ResourceKeys.bgmr());
            c.Add(Core2.ResourceKeys.besg(), Core2.ResourceKeys.bgms());
            // The key accessor aslp falls outside the be run around it. Like every key in this
            // file, its result has to differ from the other 663 keys, or this Add throws.
            c.Add(Core2.ResourceKeys.aslp(), Core2.ResourceKeys.bgmt());
            c.Add(Core2.ResourceKeys.besi(), Core2.ResourceKeys.bgmu());
            c.Add(Core2.ResourceKeys.besk(), Core2.ResourceKeys.bgmv());
            c.Add(Core2.ResourceKeys.besm(), Core2.ResourceKeys.bgmw());
            c.Add(Core2.ResourceKeys.beso(), Core2.ResourceKeys.bgmx());
            c.Add(Core2.ResourceKeys.besq(), Core2.ResourceKeys.bgmy());
            c.Add(Core2.ResourceKeys.bess(), Core2.ResourceKeys.bgmz());
            c.Add(Core2.ResourceKeys.besu(), Core2.ResourceKeys.bgna());
            c.Add(Core2.ResourceKeys.besw(), Core2.ResourceKeys.bgnb());
            c.Add(Core2.ResourceKeys.besy(), Core2.ResourceKeys.bgnc());
            c.Add(Core2.ResourceKeys.beta(), Core2.ResourceKeys.bgnd());
            // aqrd, aqre and aqrc supply keys on three consecutive lines in non-alphabetical
            // order. Their order only decides which line throws first if one of them collides; it
            // does not change the final contents.
            c.Add(Core2.ResourceKeys.aqrd(), Core2.ResourceKeys.bgne());
            c.Add(Core2.ResourceKeys.aqre(), Core2.ResourceKeys.bgnf());
            c.Add(Core2.ResourceKeys.aqrc(), Core2.ResourceKeys.bgng());
            // bgnh supplies a value here and is called twice more in AddBlock7, for bgiu and bgjb,
            // so three keys are paired with results of the same accessor.
            c.Add(Core2.ResourceKeys.betf(), Core2.ResourceKeys.bgnh());
            c.Add(Core2.ResourceKeys.betg(), Core2.ResourceKeys.bgni());
            c.Add(Core2.ResourceKeys.beti(), Core2.ResourceKeys.bgnj());
            c.Add(Core2.ResourceKeys.betk(), Core2.ResourceKeys.bgnk());
            c.Add(Core2.ResourceKeys.betm(), Core2.ResourceKeys.bgnl());
            c.Add(Core2.ResourceKeys.beto(), Core2.ResourceKeys.bgnm());
            c.Add(Core2.ResourceKeys.betq(), Core2.ResourceKeys.bgnn());
            c.Add(Core2.ResourceKeys.bets(), Core2.ResourceKeys.bgno());
            c.Add(Core2.ResourceKeys.betu(), Core2.ResourceKeys.bgnp());
            // bgnq is reused as the value for bfhu in AddBlock3. Changing what bgnq returns
            // therefore changes the value for two keys at once.
            c.Add(Core2.ResourceKeys.betw(), Core2.ResourceKeys.bgnq());
            c.Add(Core2.ResourceKeys.bety(), Core2.ResourceKeys.bgnr());
            c.Add(Core2.ResourceKeys.beua(), Core2.ResourceKeys.bgns());
            c.Add(Core2.ResourceKeys.beuc(), Core2.ResourceKeys.bgnt());
            c.Add(Core2.ResourceKeys.beue(), Core2.ResourceKeys.bgnu());
            c.Add(Core2.ResourceKeys.beug(), Core2.ResourceKeys.bgnv());
            c.Add(Core2.ResourceKeys.beui(), Core2.ResourceKeys.bgnw());
            c.Add(Core2.ResourceKeys.beuk(), Core2.ResourceKeys.bgnx());
            c.Add(Core2.ResourceKeys.beum(), Core2.ResourceKeys.bgny());
            c.Add(Core2.ResourceKeys.beuo(), Core2.ResourceKeys.bgnz());
            c.Add(Core2.ResourceKeys.beuq(), Core2.ResourceKeys.bgoa());
            c.Add(Core2.ResourceKeys.beus(), Core2.ResourceKeys.bgob());
            // bgoc and bgod, the values on this line and the next, are used again as the
            // consecutive pair for bfco and bfcq in AddBlock2. Editing either accessor affects
            // both places.
            c.Add(Core2.ResourceKeys.beut(), Core2.ResourceKeys.bgoc());
            c.Add(Core2.ResourceKeys.beuv(), Core2.ResourceKeys.bgod());
            // aqob, aqoc and aqoa provide keys here, again out of alphabetical order. Each line is
            // independent, so swapping them changes only the order of insertion.
            c.Add(Core2.ResourceKeys.aqob(), Core2.ResourceKeys.bgoe());
            c.Add(Core2.ResourceKeys.aqoc(), Core2.ResourceKeys.bgof());
            c.Add(Core2.ResourceKeys.aqoa(), Core2.ResourceKeys.bgog());
            c.Add(Core2.ResourceKeys.beuz(), Core2.ResourceKeys.bgoh());
            c.Add(Core2.ResourceKeys.beva(), Core2.ResourceKeys.bgoi());
            c.Add(Core2.ResourceKeys.bevc(), Core2.ResourceKeys.bgoj());
            c.Add(Core2.ResourceKeys.beve(), Core2.ResourceKeys.bgok());
            c.Add(Core2.ResourceKeys.bevg(), Core2.ResourceKeys.bgol());
            c.Add(Core2.ResourceKeys.bevi(), Core2.ResourceKeys.bgom());
            c.Add(Core2.ResourceKeys.bevk(), Core2.ResourceKeys.bgon());
            c.Add(Core2.ResourceKeys.bevm(), Core2.ResourceKeys.bgoo());
            c.Add(Core2.ResourceKeys.bevo(), Core2.ResourceKeys.bgop());
            c.Add(Core2.ResourceKeys.bevq(), Core2.ResourceKeys.bgoq());
            // avvt and avvu give keys on consecutive lines from outside the be run. Their values
            // still follow the bg sequence of the surrounding lines.
            c.Add(Core2.ResourceKeys.avvt(), Core2.ResourceKeys.bgor());
            c.Add(Core2.ResourceKeys.avvu(), Core2.ResourceKeys.bgos());
            c.Add(Core2.ResourceKeys.bevu(), Core2.ResourceKeys.bgot());
            c.Add(Core2.ResourceKeys.bevw(), Core2.ResourceKeys.bgou());
            c.Add(Core2.ResourceKeys.bevy(), Core2.ResourceKeys.bgov());
            // avve provides this key. Like the other av accessors in this file, it is called just
            // once as a key, so its uniqueness has to hold against every other key here.
            c.Add(Core2.ResourceKeys.avve(), Core2.ResourceKeys.bgow());
            c.Add(Core2.ResourceKeys.bevz(), Core2.ResourceKeys.bgox());
            c.Add(Core2.ResourceKeys.bewa(), Core2.ResourceKeys.bgoy());
            // aqpg and apyb give keys on consecutive lines. Both results must be non-null and must
            // not equal any other key across the seven blocks.
            c.Add(Core2.ResourceKeys.aqpg(), Core2.ResourceKeys.bgoz());
            c.Add(Core2.ResourceKeys.apyb(), Core2.ResourceKeys.bgpa());
            c.Add(Core2.ResourceKeys.bewe(), Core2.ResourceKeys.bgpb());
            // Final Add of AddBlock1. If execution gets past it, exactly 100 entries were added to
            // c by this method.
            c.Add(Core2.ResourceKeys.bewg(), Core2.ResourceKeys.bgpc());
        }
        /// <summary>
        /// Adds the second group of 100 pairs. It is only reached when AddBlock1 finished, so c
        /// already holds those 100 entries, and any key returned here that matches one of them
        /// raises ArgumentException on its line.
        /// </summary>
        private void AddBlock2(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bewi(), Core2.ResourceKeys.bgpd());
            c.Add(Core2.ResourceKeys.bewk(), Core2.ResourceKeys.bgpe());
            c.Add(Core2.ResourceKeys.bewm(), Core2.ResourceKeys.bgpf());
            c.Add(Core2.ResourceKeys.bewo(), Core2.ResourceKeys.bgpg());
            c.Add(Core2.ResourceKeys.bewq(), Core2.ResourceKeys.bgph());
            // avvh gives a key outside the be run. The value still comes from the bg sequence.
            c.Add(Core2.ResourceKeys.avvh(), Core2.ResourceKeys.bgpi());
            c.Add(Core2.ResourceKeys.bewt(), Core2.ResourceKeys.bgpj());
            c.Add(Core2.ResourceKeys.bewv(), Core2.ResourceKeys.bgpk());
            c.Add(Core2.ResourceKeys.bewx(), Core2.ResourceKeys.bgpl());
            c.Add(Core2.ResourceKeys.bewz(), Core2.ResourceKeys.bgpm());
            c.Add(Core2.ResourceKeys.bexb(), Core2.ResourceKeys.bgpn());
            c.Add(Core2.ResourceKeys.bexd(), Core2.ResourceKeys.bgpo());
            c.Add(Core2.ResourceKeys.bexf(), Core2.ResourceKeys.bgpp());
            c.Add(Core2.ResourceKeys.bexh(), Core2.ResourceKeys.bgpq());
            c.Add(Core2.ResourceKeys.bexj(), Core2.ResourceKeys.bgpr());
            c.Add(Core2.ResourceKeys.bexl(), Core2.ResourceKeys.bgps());
            c.Add(Core2.ResourceKeys.bexn(), Core2.ResourceKeys.bgpt());
            c.Add(Core2.ResourceKeys.bexp(), Core2.ResourceKeys.bgpu());
            c.Add(Core2.ResourceKeys.bexr(), Core2.ResourceKeys.bgpv());
            c.Add(Core2.ResourceKeys.bext(), Core2.ResourceKeys.bgpw());
            c.Add(Core2.ResourceKeys.bexv(), Core2.ResourceKeys.bgpx());
            c.Add(Core2.ResourceKeys.bexx(), Core2.ResourceKeys.bgpy());
            // This line and the next seven take their values from aj, ai and al accessors rather
            // than the bg run. aivo and aivk are called again in AddBlock7, so those values are
            // shared with keys defined there.
            c.Add(Core2.ResourceKeys.bexy(), Core2.ResourceKeys.ajzx());
            // aivo reappears as the value for bghm in AddBlock7. Both keys then map to what aivo
            // returns on each of its calls.
            c.Add(Core2.ResourceKeys.bexz(), Core2.ResourceKeys.aivo());
            c.Add(Core2.ResourceKeys.beya(), Core2.ResourceKeys.ajzq());
            c.Add(Core2.ResourceKeys.beyb(), Core2.ResourceKeys.bgpz());
            c.Add(Core2.ResourceKeys.beyc(), Core2.ResourceKeys.alnb());
            // aivk is reused in AddBlock7 for bghi. Together with the aivo reuse, this makes two
            // pairs of keys in different blocks that draw on one accessor each.
            c.Add(Core2.ResourceKeys.beyd(), Core2.ResourceKeys.aivk());
            c.Add(Core2.ResourceKeys.beyf(), Core2.ResourceKeys.alna());
            c.Add(Core2.ResourceKeys.beyg(), Core2.ResourceKeys.aivg());
            c.Add(Core2.ResourceKeys.beyi(), Core2.ResourceKeys.bgqa());
            c.Add(Core2.ResourceKeys.beyk(), Core2.ResourceKeys.bgqb());
            c.Add(Core2.ResourceKeys.beym(), Core2.ResourceKeys.bgqc());
            c.Add(Core2.ResourceKeys.beyo(), Core2.ResourceKeys.bgqd());
            c.Add(Core2.ResourceKeys.beyp(), Core2.ResourceKeys.bgqe());
            c.Add(Core2.ResourceKeys.beyr(), Core2.ResourceKeys.bgqf());
            c.Add(Core2.ResourceKeys.beyt(), Core2.ResourceKeys.bgqg());
            c.Add(Core2.ResourceKeys.beyv(), Core2.ResourceKeys.bgqh());
            c.Add(Core2.ResourceKeys.beyx(), Core2.ResourceKeys.bgqi());
            c.Add(Core2.ResourceKeys.beyz(), Core2.ResourceKeys.bgqj());
            c.Add(Core2.ResourceKeys.beza(), Core2.ResourceKeys.bgqk());
            c.Add(Core2.ResourceKeys.bezb(), Core2.ResourceKeys.bgql());
            c.Add(Core2.ResourceKeys.bezd(), Core2.ResourceKeys.bgqm());
            c.Add(Core2.ResourceKeys.beze(), Core2.ResourceKeys.bgqn());
            c.Add(Core2.ResourceKeys.bezg(), Core2.ResourceKeys.bgqo());
            c.Add(Core2.ResourceKeys.bezi(), Core2.ResourceKeys.bgqp());
            c.Add(Core2.ResourceKeys.bezk(), Core2.ResourceKeys.bgqq());
            c.Add(Core2.ResourceKeys.bezl(), Core2.ResourceKeys.bgqr());
            c.Add(Core2.ResourceKeys.bezn(), Core2.ResourceKeys.bgqs());
            c.Add(Core2.ResourceKeys.bezp(), Core2.ResourceKeys.bgqt());
            c.Add(Core2.ResourceKeys.bezr(), Core2.ResourceKeys.bgqu());
            c.Add(Core2.ResourceKeys.bezt(), Core2.ResourceKeys.bgqv());
            c.Add(Core2.ResourceKeys.bezv(), Core2.ResourceKeys.bgqw());
            // bgqx is the value for this key and again three lines below, for bfac. Two keys
            // within the same block are paired with the same accessor.
            c.Add(Core2.ResourceKeys.bezx(), Core2.ResourceKeys.bgqx());
            c.Add(Core2.ResourceKeys.bezy(), Core2.ResourceKeys.bgqy());
            c.Add(Core2.ResourceKeys.bfaa(), Core2.ResourceKeys.bgqz());
            // Second use of bgqx in this block. This works because Add checks only keys for
            // duplicates and never checks values.
            c.Add(Core2.ResourceKeys.bfac(), Core2.ResourceKeys.bgqx());
            // apxw supplies a key from outside the be and bf runs. Its value accessor, bgra,
            // continues the sequence of the surrounding lines.
            c.Add(Core2.ResourceKeys.apxw(), Core2.ResourceKeys.bgra());
            c.Add(Core2.ResourceKeys.bfaf(), Core2.ResourceKeys.avmc());
            c.Add(Core2.ResourceKeys.bfah(), Core2.ResourceKeys.bgrb());
            c.Add(Core2.ResourceKeys.bfaj(), Core2.ResourceKeys.bgrc());
            c.Add(Core2.ResourceKeys.bfal(), Core2.ResourceKeys.bgrd());
            c.Add(Core2.ResourceKeys.bfan(), Core2.ResourceKeys.bgre());
            c.Add(Core2.ResourceKeys.bfap(), Core2.ResourceKeys.bgrf());
            c.Add(Core2.ResourceKeys.bfar(), Core2.ResourceKeys.bgrg());
            // apym gives this key. A collision between it and any other key would throw here and
            // leave AddBlock3 onward unexecuted.
            c.Add(Core2.ResourceKeys.apym(), Core2.ResourceKeys.bgrh());
            c.Add(Core2.ResourceKeys.bfau(), Core2.ResourceKeys.bgri());
            c.Add(Core2.ResourceKeys.bfav(), Core2.ResourceKeys.bgrj());
            c.Add(Core2.ResourceKeys.bfax(), Core2.ResourceKeys.bgrk());
            c.Add(Core2.ResourceKeys.bfaz(), Core2.ResourceKeys.bgrl());
            c.Add(Core2.ResourceKeys.bfbb(), Core2.ResourceKeys.bgrm());
            c.Add(Core2.ResourceKeys.bfbd(), Core2.ResourceKeys.bgrn());
            c.Add(Core2.ResourceKeys.bfbf(), Core2.ResourceKeys.bgro());
            c.Add(Core2.ResourceKeys.bfbh(), Core2.ResourceKeys.bgrp());
            // avvf provides a key. Its position in the middle of the bf run has no effect on
            // lookups, because a Dictionary finds entries by key hash, not by insertion position.
            c.Add(Core2.ResourceKeys.avvf(), Core2.ResourceKeys.bgrq());
            c.Add(Core2.ResourceKeys.bfbj(), Core2.ResourceKeys.bgrr());
            // bgrs is used again as the value for bgiv in AddBlock7, so those two keys share one
            // value accessor.
            c.Add(Core2.ResourceKeys.bfbk(), Core2.ResourceKeys.bgrs());
            c.Add(Core2.ResourceKeys.bfbm(), Core2.ResourceKeys.bgrt());
            c.Add(Core2.ResourceKeys.bfbn(), Core2.ResourceKeys.bgru());
            c.Add(Core2.ResourceKeys.bfbp(), Core2.ResourceKeys.bgrv());
            c.Add(Core2.ResourceKeys.bfbr(), Core2.ResourceKeys.bgrw());
            c.Add(Core2.ResourceKeys.bfbt(), Core2.ResourceKeys.bgrx());
            c.Add(Core2.ResourceKeys.bfbu(), Core2.ResourceKeys.bgry());
            c.Add(Core2.ResourceKeys.bfbw(), Core2.ResourceKeys.bgrz());
            c.Add(Core2.ResourceKeys.bfby(), Core2.ResourceKeys.bgsa());
            c.Add(Core2.ResourceKeys.bfca(), Core2.ResourceKeys.bgsb());
            // Second use of bgll, first seen in AddBlock1 for bept. The two keys differ, but their
            // values come from the same call target.
            c.Add(Core2.ResourceKeys.bfcc(), Core2.ResourceKeys.bgll());
            c.Add(Core2.ResourceKeys.bfce(), Core2.ResourceKeys.bgsc());
            c.Add(Core2.ResourceKeys.bfcg(), Core2.ResourceKeys.bgsd());
            c.Add(Core2.ResourceKeys.bfch(), Core2.ResourceKeys.bgse());
            c.Add(Core2.ResourceKeys.bfcj(), Core2.ResourceKeys.bgsf());
            c.Add(Core2.ResourceKeys.bfcl(), Core2.ResourceKeys.bgsg());
            c.Add(Core2.ResourceKeys.bfcm(), Core2.ResourceKeys.bgsh());
            // bgoc and bgod (next line) repeat the consecutive value pair from AddBlock1, where
            // they were the values for beut and beuv.
            c.Add(Core2.ResourceKeys.bfco(), Core2.ResourceKeys.bgoc());
            c.Add(Core2.ResourceKeys.bfcq(), Core2.ResourceKeys.bgod());
            c.Add(Core2.ResourceKeys.bfcs(), Core2.ResourceKeys.bgsi());
            c.Add(Core2.ResourceKeys.bfct(), Core2.ResourceKeys.bgsj());
            c.Add(Core2.ResourceKeys.bfcv(), Core2.ResourceKeys.bgsk());
            c.Add(Core2.ResourceKeys.bfcx(), Core2.ResourceKeys.bgsl());
            // Last entry of AddBlock2. After it, c holds 200 entries added by Populate.
            c.Add(Core2.ResourceKeys.bfcz(), Core2.ResourceKeys.bgsm());
        }
        /// <summary>
        /// Adds the third group of 100 pairs. Its keys must differ from the 200 added by the first
        /// two blocks as well as from each other.
        /// </summary>
        private void AddBlock3(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bfda(), Core2.ResourceKeys.bgsn());
            // aqjw gives a key outside the bf run. Its value, bgso, still follows the neighbouring
            // bg sequence.
            c.Add(Core2.ResourceKeys.aqjw(), Core2.ResourceKeys.bgso());
            c.Add(Core2.ResourceKeys.bfdd(), Core2.ResourceKeys.bgsp());
            c.Add(Core2.ResourceKeys.bfdf(), Core2.ResourceKeys.bgsq());
            c.Add(Core2.ResourceKeys.bfdg(), Core2.ResourceKeys.bgsr());
            c.Add(Core2.ResourceKeys.bfdi(), Core2.ResourceKeys.bgss());
            c.Add(Core2.ResourceKeys.bfdk(), Core2.ResourceKeys.bgst());
            c.Add(Core2.ResourceKeys.bfdm(), Core2.ResourceKeys.bgsu());
            c.Add(Core2.ResourceKeys.bfdo(), Core2.ResourceKeys.bgsv());
            c.Add(Core2.ResourceKeys.bfdq(), Core2.ResourceKeys.bgsw());
            c.Add(Core2.ResourceKeys.bfds(), Core2.ResourceKeys.bgsx());
            c.Add(Core2.ResourceKeys.bfdu(), Core2.ResourceKeys.bgsy());
            c.Add(Core2.ResourceKeys.bfdw(), Core2.ResourceKeys.bgsz());
            c.Add(Core2.ResourceKeys.bfdy(), Core2.ResourceKeys.bgta());
            c.Add(Core2.ResourceKeys.bfea(), Core2.ResourceKeys.bgtb());
            c.Add(Core2.ResourceKeys.bfec(), Core2.ResourceKeys.bgtc());
            c.Add(Core2.ResourceKeys.bfee(), Core2.ResourceKeys.bgtd());
            c.Add(Core2.ResourceKeys.bfeg(), Core2.ResourceKeys.bgte());
            c.Add(Core2.ResourceKeys.bfei(), Core2.ResourceKeys.bgtf());
            c.Add(Core2.ResourceKeys.bfej(), Core2.ResourceKeys.bgtg());
            c.Add(Core2.ResourceKeys.bfel(), Core2.ResourceKeys.bgth());
            // The value here comes from amer instead of the bg run. Values are never checked, so
            // this mixing cannot cause an Add to fail.
            c.Add(Core2.ResourceKeys.bfen(), Core2.ResourceKeys.amer());
            c.Add(Core2.ResourceKeys.bfep(), Core2.ResourceKeys.bgti());
            c.Add(Core2.ResourceKeys.bfer(), Core2.ResourceKeys.bgtj());
            // bgtf was already used as the value six lines above, for bfei, so two keys close
            // together share one value accessor.
            c.Add(Core2.ResourceKeys.bfes(), Core2.ResourceKeys.bgtf());
            c.Add(Core2.ResourceKeys.bfeu(), Core2.ResourceKeys.bgtk());
            c.Add(Core2.ResourceKeys.bfew(), Core2.ResourceKeys.bgtl());
            c.Add(Core2.ResourceKeys.bfey(), Core2.ResourceKeys.bgtm());
            c.Add(Core2.ResourceKeys.bffa(), Core2.ResourceKeys.bgtn());
            c.Add(Core2.ResourceKeys.bffc(), Core2.ResourceKeys.bgto());
            c.Add(Core2.ResourceKeys.bffe(), Core2.ResourceKeys.bgtp());
            c.Add(Core2.ResourceKeys.bffg(), Core2.ResourceKeys.bgtq());
            c.Add(Core2.ResourceKeys.bffi(), Core2.ResourceKeys.bgtr());
            c.Add(Core2.ResourceKeys.bffk(), Core2.ResourceKeys.bgts());
            c.Add(Core2.ResourceKeys.bffm(), Core2.ResourceKeys.bgtt());
            c.Add(Core2.ResourceKeys.bffo(), Core2.ResourceKeys.bgtu());
            c.Add(Core2.ResourceKeys.bffq(), Core2.ResourceKeys.bgtv());
            c.Add(Core2.ResourceKeys.bffs(), Core2.ResourceKeys.bgtw());
            c.Add(Core2.ResourceKeys.bfft(), Core2.ResourceKeys.bgtx());
            c.Add(Core2.ResourceKeys.bffv(), Core2.ResourceKeys.bgty());
            c.Add(Core2.ResourceKeys.bffx(), Core2.ResourceKeys.bgtz());
            c.Add(Core2.ResourceKeys.bffz(), Core2.ResourceKeys.bgua());
            c.Add(Core2.ResourceKeys.bfgb(), Core2.ResourceKeys.bgub());
            c.Add(Core2.ResourceKeys.bfgc(), Core2.ResourceKeys.bguc());
            c.Add(Core2.ResourceKeys.bfge(), Core2.ResourceKeys.bgud());
            c.Add(Core2.ResourceKeys.bfgg(), Core2.ResourceKeys.bgue());
            c.Add(Core2.ResourceKeys.bfgi(), Core2.ResourceKeys.bguf());
            c.Add(Core2.ResourceKeys.bfgk(), Core2.ResourceKeys.bgug());
            c.Add(Core2.ResourceKeys.bfgl(), Core2.ResourceKeys.bguh());
            c.Add(Core2.ResourceKeys.bfgm(), Core2.ResourceKeys.bgui());
            c.Add(Core2.ResourceKeys.bfgo(), Core2.ResourceKeys.bguj());
            c.Add(Core2.ResourceKeys.bfgq(), Core2.ResourceKeys.bguk());
            c.Add(Core2.ResourceKeys.bfgs(), Core2.ResourceKeys.bgul());
            c.Add(Core2.ResourceKeys.bfgu(), Core2.ResourceKeys.bgum());
            c.Add(Core2.ResourceKeys.bfgw(), Core2.ResourceKeys.bgun());
            // This line and the next two take keys from aqqw, aqrg and aqqy, and aqra and aqqz
            // follow a few lines later. All five must be distinct from every other key in the
            // file.
            c.Add(Core2.ResourceKeys.aqqw(), Core2.ResourceKeys.bguo());
            c.Add(Core2.ResourceKeys.aqrg(), Core2.ResourceKeys.bgup());
            c.Add(Core2.ResourceKeys.aqqy(), Core2.ResourceKeys.bguq());
            c.Add(Core2.ResourceKeys.bfhb(), Core2.ResourceKeys.bgur());
            // bgus is called again in AddBlock6 as the value for bgbe, linking a key in each block
            // to one accessor.
            c.Add(Core2.ResourceKeys.bfhd(), Core2.ResourceKeys.bgus());
            // aqra and aqqz key this line and the next. As with the other aq keys, their order
            // among themselves does not affect the result.
            c.Add(Core2.ResourceKeys.aqra(), Core2.ResourceKeys.bgut());
            c.Add(Core2.ResourceKeys.aqqz(), Core2.ResourceKeys.bguu());
            c.Add(Core2.ResourceKeys.bfhh(), Core2.ResourceKeys.bguv());
            c.Add(Core2.ResourceKeys.bfhj(), Core2.ResourceKeys.bguw());
            c.Add(Core2.ResourceKeys.bfhk(), Core2.ResourceKeys.bgux());
            c.Add(Core2.ResourceKeys.bfhm(), Core2.ResourceKeys.bguy());
            c.Add(Core2.ResourceKeys.bfho(), Core2.ResourceKeys.bguz());
            c.Add(Core2.ResourceKeys.bfhq(), Core2.ResourceKeys.bgva());
            c.Add(Core2.ResourceKeys.bfhs(), Core2.ResourceKeys.bgvb());
            // Second use of bgnq, first used for betw in AddBlock1. Changing the accessor changes
            // both entries.
            c.Add(Core2.ResourceKeys.bfhu(), Core2.ResourceKeys.bgnq());
            c.Add(Core2.ResourceKeys.bfhv(), Core2.ResourceKeys.bgvc());
            c.Add(Core2.ResourceKeys.bfhx(), Core2.ResourceKeys.bgvd());
            c.Add(Core2.ResourceKeys.bfhz(), Core2.ResourceKeys.bgve());
            c.Add(Core2.ResourceKeys.bfib(), Core2.ResourceKeys.bgvf());
            c.Add(Core2.ResourceKeys.bfid(), Core2.ResourceKeys.bgvg());
            // avwb through avwf supply keys on five consecutive lines, paired with consecutive
            // values bgvh through bgvl.
            c.Add(Core2.ResourceKeys.avwb(), Core2.ResourceKeys.bgvh());
            c.Add(Core2.ResourceKeys.avwc(), Core2.ResourceKeys.bgvi());
            c.Add(Core2.ResourceKeys.avwd(), Core2.ResourceKeys.bgvj());
            c.Add(Core2.ResourceKeys.avwe(), Core2.ResourceKeys.bgvk());
            c.Add(Core2.ResourceKeys.avwf(), Core2.ResourceKeys.bgvl());
            c.Add(Core2.ResourceKeys.bfij(), Core2.ResourceKeys.bgvm());
            c.Add(Core2.ResourceKeys.bfil(), Core2.ResourceKeys.bgvn());
            c.Add(Core2.ResourceKeys.bfin(), Core2.ResourceKeys.bgvo());
            c.Add(Core2.ResourceKeys.bfip(), Core2.ResourceKeys.bgvp());
            c.Add(Core2.ResourceKeys.bfir(), Core2.ResourceKeys.bgvq());
            c.Add(Core2.ResourceKeys.bfit(), Core2.ResourceKeys.bgvr());
            // avvd is the key here. Every Add still has to find the key absent from c, including
            // keys added by all earlier blocks.
            c.Add(Core2.ResourceKeys.avvd(), Core2.ResourceKeys.bgvs());
            c.Add(Core2.ResourceKeys.bfiw(), Core2.ResourceKeys.bgvt());
            c.Add(Core2.ResourceKeys.bfix(), Core2.ResourceKeys.bgvu());
            c.Add(Core2.ResourceKeys.bfiz(), Core2.ResourceKeys.bgvv());
            c.Add(Core2.ResourceKeys.bfjb(), Core2.ResourceKeys.bgvw());
            c.Add(Core2.ResourceKeys.bfjd(), Core2.ResourceKeys.bgvx());
            c.Add(Core2.ResourceKeys.bfjf(), Core2.ResourceKeys.bgvy());
            c.Add(Core2.ResourceKeys.bfjh(), Core2.ResourceKeys.bgvz());
            c.Add(Core2.ResourceKeys.bfjj(), Core2.ResourceKeys.bgwa());
            c.Add(Core2.ResourceKeys.bfjl(), Core2.ResourceKeys.bgwb());
            c.Add(Core2.ResourceKeys.bfjn(), Core2.ResourceKeys.bgwc());
            c.Add(Core2.ResourceKeys.bfjp(), Core2.ResourceKeys.bgwd());
            c.Add(Core2.ResourceKeys.bfjr(), Core2.ResourceKeys.bgwe());
            // Final Add of AddBlock3. A normal return from here means 300 entries have been added
            // so far.
            c.Add(Core2.ResourceKeys.bfjt(), Core2.ResourceKeys.bgwf());
        }
        /// <summary>
        /// Adds the fourth group of 100 pairs, entirely from calls made in this method. No value is
        /// computed or transformed; each accessor result goes into Add unchanged.
        /// </summary>
        private void AddBlock4(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bfjv(), Core2.ResourceKeys.bgwg());
            c.Add(Core2.ResourceKeys.bfjx(), Core2.ResourceKeys.bgwh());
            // The value comes from awlt, outside the bg run. Any string, including an empty one,
            // is accepted as a value.
            c.Add(Core2.ResourceKeys.bfjz(), Core2.ResourceKeys.awlt());
            c.Add(Core2.ResourceKeys.bfka(), Core2.ResourceKeys.bgwi());
            c.Add(Core2.ResourceKeys.bfkc(), Core2.ResourceKeys.bgwj());
            c.Add(Core2.ResourceKeys.bfke(), Core2.ResourceKeys.bgwk());
            c.Add(Core2.ResourceKeys.bfkg(), Core2.ResourceKeys.bgwl());
            c.Add(Core2.ResourceKeys.bfki(), Core2.ResourceKeys.bgwm());
            c.Add(Core2.ResourceKeys.bfkk(), Core2.ResourceKeys.bgwn());
            c.Add(Core2.ResourceKeys.bfkm(), Core2.ResourceKeys.bgwo());
            c.Add(Core2.ResourceKeys.bfko(), Core2.ResourceKeys.bgwp());
            c.Add(Core2.ResourceKeys.bfkp(), Core2.ResourceKeys.bgwq());
            c.Add(Core2.ResourceKeys.bfkq(), Core2.ResourceKeys.bgwr());
            c.Add(Core2.ResourceKeys.bfks(), Core2.ResourceKeys.bgws());
            c.Add(Core2.ResourceKeys.bfku(), Core2.ResourceKeys.bgwt());
            c.Add(Core2.ResourceKeys.bfkw(), Core2.ResourceKeys.bgwu());
            c.Add(Core2.ResourceKeys.bfky(), Core2.ResourceKeys.bgwv());
            c.Add(Core2.ResourceKeys.bfla(), Core2.ResourceKeys.bgww());
            c.Add(Core2.ResourceKeys.bflc(), Core2.ResourceKeys.bgwx());
            c.Add(Core2.ResourceKeys.bfle(), Core2.ResourceKeys.bgwy());
            c.Add(Core2.ResourceKeys.bflg(), Core2.ResourceKeys.bgwz());
            c.Add(Core2.ResourceKeys.bflh(), Core2.ResourceKeys.bgxa());
            c.Add(Core2.ResourceKeys.bfli(), Core2.ResourceKeys.bgxb());
            c.Add(Core2.ResourceKeys.bflk(), Core2.ResourceKeys.bgxc());
            c.Add(Core2.ResourceKeys.bflm(), Core2.ResourceKeys.bgxd());
            c.Add(Core2.ResourceKeys.bflo(), Core2.ResourceKeys.bgxe());
            c.Add(Core2.ResourceKeys.bflq(), Core2.ResourceKeys.bgxf());
            c.Add(Core2.ResourceKeys.bfls(), Core2.ResourceKeys.bgxg());
            c.Add(Core2.ResourceKeys.bflu(), Core2.ResourceKeys.bgxh());
            c.Add(Core2.ResourceKeys.bflw(), Core2.ResourceKeys.bgxi());
            c.Add(Core2.ResourceKeys.bfly(), Core2.ResourceKeys.bgxj());
            c.Add(Core2.ResourceKeys.bfma(), Core2.ResourceKeys.bgxk());
            c.Add(Core2.ResourceKeys.bfmc(), Core2.ResourceKeys.bgxl());
            c.Add(Core2.ResourceKeys.bfme(), Core2.ResourceKeys.bgxm());
            c.Add(Core2.ResourceKeys.bfmg(), Core2.ResourceKeys.bgxn());
            c.Add(Core2.ResourceKeys.bfmi(), Core2.ResourceKeys.bgxo());
            c.Add(Core2.ResourceKeys.bfmk(), Core2.ResourceKeys.bgxp());
            c.Add(Core2.ResourceKeys.bfmm(), Core2.ResourceKeys.bgxq());
            c.Add(Core2.ResourceKeys.bfmo(), Core2.ResourceKeys.bgxr());
            c.Add(Core2.ResourceKeys.bfmq(), Core2.ResourceKeys.bgxs());
            c.Add(Core2.ResourceKeys.bfms(), Core2.ResourceKeys.bgxt());
            c.Add(Core2.ResourceKeys.bfmu(), Core2.ResourceKeys.bgxu());
            // aqrb, ajyh and apxv appear on this line and the next two, two as keys and ajyh as a
            // value. Only the key accessors have to produce results not already in c.
            c.Add(Core2.ResourceKeys.aqrb(), Core2.ResourceKeys.bgxv());
            c.Add(Core2.ResourceKeys.bfmx(), Core2.ResourceKeys.ajyh());
            c.Add(Core2.ResourceKeys.apxv(), Core2.ResourceKeys.bgxw());
            c.Add(Core2.ResourceKeys.bfmz(), Core2.ResourceKeys.bgxx());
            c.Add(Core2.ResourceKeys.bfnb(), Core2.ResourceKeys.bgxy());
            // avvs provides a key. Its value, bgxz, keeps the bg value run going.
            c.Add(Core2.ResourceKeys.avvs(), Core2.ResourceKeys.bgxz());
            c.Add(Core2.ResourceKeys.bfnd(), Core2.ResourceKeys.bgya());
            c.Add(Core2.ResourceKeys.bfnf(), Core2.ResourceKeys.bgyb());
            c.Add(Core2.ResourceKeys.bfnh(), Core2.ResourceKeys.bgyc());
            c.Add(Core2.ResourceKeys.bfnj(), Core2.ResourceKeys.bgyd());
            c.Add(Core2.ResourceKeys.bfnl(), Core2.ResourceKeys.bgye());
            c.Add(Core2.ResourceKeys.bfnn(), Core2.ResourceKeys.bgyf());
            c.Add(Core2.ResourceKeys.bfnp(), Core2.ResourceKeys.bgyg());
            c.Add(Core2.ResourceKeys.bfnr(), Core2.ResourceKeys.bgyh());
            c.Add(Core2.ResourceKeys.bfnt(), Core2.ResourceKeys.bgyi());
            c.Add(Core2.ResourceKeys.bfnv(), Core2.ResourceKeys.bgyj());
            // bgyk is called again as the value for bgis in AddBlock7, so that key shares the
            // result of this accessor.
            c.Add(Core2.ResourceKeys.bfnx(), Core2.ResourceKeys.bgyk());
            c.Add(Core2.ResourceKeys.bfny(), Core2.ResourceKeys.bgyl());
            c.Add(Core2.ResourceKeys.bfnz(), Core2.ResourceKeys.bgym());
            c.Add(Core2.ResourceKeys.bfob(), Core2.ResourceKeys.bgyn());
            c.Add(Core2.ResourceKeys.bfod(), Core2.ResourceKeys.bgyo());
            c.Add(Core2.ResourceKeys.bfof(), Core2.ResourceKeys.bgyp());
            c.Add(Core2.ResourceKeys.bfoh(), Core2.ResourceKeys.bgyq());
            c.Add(Core2.ResourceKeys.bfoj(), Core2.ResourceKeys.bgyr());
            c.Add(Core2.ResourceKeys.bfok(), Core2.ResourceKeys.bgys());
            c.Add(Core2.ResourceKeys.bfom(), Core2.ResourceKeys.bgyt());
            c.Add(Core2.ResourceKeys.bfoo(), Core2.ResourceKeys.bgyu());
            c.Add(Core2.ResourceKeys.bfop(), Core2.ResourceKeys.bgyv());
            c.Add(Core2.ResourceKeys.bfor(), Core2.ResourceKeys.bgyw());
            // avvr and avvv key this line and the next. Neither repeats any other key accessor in
            // the file, but the Add check runs on the returned strings, not on the accessor names.
            c.Add(Core2.ResourceKeys.avvr(), Core2.ResourceKeys.bgyx());
            c.Add(Core2.ResourceKeys.avvv(), Core2.ResourceKeys.bgyy());
            c.Add(Core2.ResourceKeys.bfou(), Core2.ResourceKeys.bgyz());
            c.Add(Core2.ResourceKeys.bfow(), Core2.ResourceKeys.bgza());
            c.Add(Core2.ResourceKeys.bfoy(), Core2.ResourceKeys.bgzb());
            c.Add(Core2.ResourceKeys.bfpa(), Core2.ResourceKeys.bgzc());
            c.Add(Core2.ResourceKeys.bfpc(), Core2.ResourceKeys.bgzd());
            c.Add(Core2.ResourceKeys.bfpe(), Core2.ResourceKeys.bgze());
            c.Add(Core2.ResourceKeys.bfpg(), Core2.ResourceKeys.bgzf());
            c.Add(Core2.ResourceKeys.bfpi(), Core2.ResourceKeys.bgzg());
            c.Add(Core2.ResourceKeys.bfpk(), Core2.ResourceKeys.bgzh());
            c.Add(Core2.ResourceKeys.bfpm(), Core2.ResourceKeys.bgzi());
            c.Add(Core2.ResourceKeys.bfpo(), Core2.ResourceKeys.bgzj());
            c.Add(Core2.ResourceKeys.bfpq(), Core2.ResourceKeys.bgzk());
            c.Add(Core2.ResourceKeys.bfps(), Core2.ResourceKeys.bgzl());
            c.Add(Core2.ResourceKeys.bfpu(), Core2.ResourceKeys.bgzm());
            c.Add(Core2.ResourceKeys.bfpw(), Core2.ResourceKeys.bgzn());
            c.Add(Core2.ResourceKeys.bfpy(), Core2.ResourceKeys.bgzo());
            c.Add(Core2.ResourceKeys.bfqa(), Core2.ResourceKeys.bgzp());
            c.Add(Core2.ResourceKeys.bfqc(), Core2.ResourceKeys.bgzq());
            c.Add(Core2.ResourceKeys.bfqe(), Core2.ResourceKeys.bgzr());
            c.Add(Core2.ResourceKeys.bfqg(), Core2.ResourceKeys.bgzs());
            c.Add(Core2.ResourceKeys.bfqi(), Core2.ResourceKeys.bgzt());
            c.Add(Core2.ResourceKeys.bfqk(), Core2.ResourceKeys.bgzu());
            c.Add(Core2.ResourceKeys.bfqm(), Core2.ResourceKeys.bgzv());
            c.Add(Core2.ResourceKeys.bfqo(), Core2.ResourceKeys.bgzw());
            c.Add(Core2.ResourceKeys.bfqq(), Core2.ResourceKeys.bgzx());
            c.Add(Core2.ResourceKeys.bfqs(), Core2.ResourceKeys.bgzy());
            // Last Add of AddBlock4. The running total added by Populate is now 400.
            c.Add(Core2.ResourceKeys.bfqu(), Core2.ResourceKeys.bgzz());
        }
        /// <summary>
        /// Adds the fifth group of 100 pairs. It starts with c already holding 400 added entries,
        /// and each Add fails only if its key collides with one of them or with one added earlier
        /// in this block.
        /// </summary>
        private void AddBlock5(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bfqw(), Core2.ResourceKeys.bhaa());
            c.Add(Core2.ResourceKeys.bfqy(), Core2.ResourceKeys.bhab());
            c.Add(Core2.ResourceKeys.bfra(), Core2.ResourceKeys.bhac());
            c.Add(Core2.ResourceKeys.bfrc(), Core2.ResourceKeys.bhad());
            c.Add(Core2.ResourceKeys.bfre(), Core2.ResourceKeys.bhae());
            // avmf is the value here and again six lines below, for bfrs, so two keys in this
            // block share one value accessor.
            c.Add(Core2.ResourceKeys.bfrg(), Core2.ResourceKeys.avmf());
            c.Add(Core2.ResourceKeys.bfri(), Core2.ResourceKeys.bhaf());
            c.Add(Core2.ResourceKeys.bfrk(), Core2.ResourceKeys.bhag());
            c.Add(Core2.ResourceKeys.bfrm(), Core2.ResourceKeys.bhah());
            c.Add(Core2.ResourceKeys.bfro(), Core2.ResourceKeys.bhai());
            c.Add(Core2.ResourceKeys.bfrq(), Core2.ResourceKeys.bhaj());
            // Second avmf value in this block. Duplicate values are accepted because only keys are
            // checked.
            c.Add(Core2.ResourceKeys.bfrs(), Core2.ResourceKeys.avmf());
            // bhak is used again in AddBlock6 for bfyp, so that entry and this one share a value
            // source.
            c.Add(Core2.ResourceKeys.bfru(), Core2.ResourceKeys.bhak());
            c.Add(Core2.ResourceKeys.bfrw(), Core2.ResourceKeys.bhal());
            c.Add(Core2.ResourceKeys.bfrx(), Core2.ResourceKeys.bham());
            c.Add(Core2.ResourceKeys.bfrz(), Core2.ResourceKeys.bhan());
            c.Add(Core2.ResourceKeys.bfsb(), Core2.ResourceKeys.bhao());
            c.Add(Core2.ResourceKeys.bfsd(), Core2.ResourceKeys.bhap());
            c.Add(Core2.ResourceKeys.bfsf(), Core2.ResourceKeys.bhaq());
            c.Add(Core2.ResourceKeys.bfsh(), Core2.ResourceKeys.bhar());
            c.Add(Core2.ResourceKeys.bfsj(), Core2.ResourceKeys.bhas());
            c.Add(Core2.ResourceKeys.bfsl(), Core2.ResourceKeys.bhat());
            // aqqs gives this key, and aqrf does the same four lines below. Both appear among the
            // bf keys, and the result of each must be unique in c.
            c.Add(Core2.ResourceKeys.aqqs(), Core2.ResourceKeys.bhau());
            c.Add(Core2.ResourceKeys.bfsn(), Core2.ResourceKeys.bhav());
            // bhaw is called again in AddBlock7 as the value for bgio.
            c.Add(Core2.ResourceKeys.bfsp(), Core2.ResourceKeys.bhaw());
            c.Add(Core2.ResourceKeys.bfsr(), Core2.ResourceKeys.bhax());
            c.Add(Core2.ResourceKeys.aqrf(), Core2.ResourceKeys.bhay());
            c.Add(Core2.ResourceKeys.bfsu(), Core2.ResourceKeys.bhaz());
            c.Add(Core2.ResourceKeys.bfsw(), Core2.ResourceKeys.bhba());
            c.Add(Core2.ResourceKeys.bfsy(), Core2.ResourceKeys.bhbb());
            c.Add(Core2.ResourceKeys.bfta(), Core2.ResourceKeys.bhbc());
            c.Add(Core2.ResourceKeys.bftc(), Core2.ResourceKeys.bhbd());
            c.Add(Core2.ResourceKeys.bfte(), Core2.ResourceKeys.bhbe());
            c.Add(Core2.ResourceKeys.bftg(), Core2.ResourceKeys.bhbf());
            c.Add(Core2.ResourceKeys.bfti(), Core2.ResourceKeys.bhbg());
            c.Add(Core2.ResourceKeys.bftj(), Core2.ResourceKeys.bhbh());
            c.Add(Core2.ResourceKeys.bftl(), Core2.ResourceKeys.bhbi());
            c.Add(Core2.ResourceKeys.bftn(), Core2.ResourceKeys.bhbj());
            c.Add(Core2.ResourceKeys.bftp(), Core2.ResourceKeys.bhbk());
            c.Add(Core2.ResourceKeys.bftq(), Core2.ResourceKeys.bhbl());
            c.Add(Core2.ResourceKeys.bfts(), Core2.ResourceKeys.bhbm());
            c.Add(Core2.ResourceKeys.bftu(), Core2.ResourceKeys.bhbn());
            c.Add(Core2.ResourceKeys.bftw(), Core2.ResourceKeys.bhbo());
            c.Add(Core2.ResourceKeys.bfty(), Core2.ResourceKeys.bhbp());
            c.Add(Core2.ResourceKeys.bfua(), Core2.ResourceKeys.bhbq());
            c.Add(Core2.ResourceKeys.bfuc(), Core2.ResourceKeys.bhbr());
            c.Add(Core2.ResourceKeys.bfue(), Core2.ResourceKeys.bhbs());
            c.Add(Core2.ResourceKeys.bfug(), Core2.ResourceKeys.bhbt());
            c.Add(Core2.ResourceKeys.bfui(), Core2.ResourceKeys.bhbu());
            c.Add(Core2.ResourceKeys.bfuk(), Core2.ResourceKeys.bhbv());
            // bhbw appears again in AddBlock6, as the value for bgem.
            c.Add(Core2.ResourceKeys.bfum(), Core2.ResourceKeys.bhbw());
            c.Add(Core2.ResourceKeys.bfuo(), Core2.ResourceKeys.bhbx());
            c.Add(Core2.ResourceKeys.bfup(), Core2.ResourceKeys.bhby());
            c.Add(Core2.ResourceKeys.bfur(), Core2.ResourceKeys.bhbz());
            c.Add(Core2.ResourceKeys.bfus(), Core2.ResourceKeys.bhca());
            c.Add(Core2.ResourceKeys.bfut(), Core2.ResourceKeys.bhcb());
            c.Add(Core2.ResourceKeys.bfuu(), Core2.ResourceKeys.bhcc());
            c.Add(Core2.ResourceKeys.bfuw(), Core2.ResourceKeys.bhcd());
            c.Add(Core2.ResourceKeys.bfuy(), Core2.ResourceKeys.bhce());
            c.Add(Core2.ResourceKeys.bfva(), Core2.ResourceKeys.bhcf());
            c.Add(Core2.ResourceKeys.bfvc(), Core2.ResourceKeys.bhcg());
            c.Add(Core2.ResourceKeys.bfve(), Core2.ResourceKeys.bhch());
            c.Add(Core2.ResourceKeys.bfvg(), Core2.ResourceKeys.bhci());
            c.Add(Core2.ResourceKeys.bfvi(), Core2.ResourceKeys.bhcj());
            c.Add(Core2.ResourceKeys.bfvk(), Core2.ResourceKeys.bhck());
            c.Add(Core2.ResourceKeys.bfvm(), Core2.ResourceKeys.bhcl());
            c.Add(Core2.ResourceKeys.bfvo(), Core2.ResourceKeys.bhcm());
            c.Add(Core2.ResourceKeys.bfvq(), Core2.ResourceKeys.bhcn());
            c.Add(Core2.ResourceKeys.bfvs(), Core2.ResourceKeys.bhco());
            c.Add(Core2.ResourceKeys.bfvu(), Core2.ResourceKeys.bhcp());
            c.Add(Core2.ResourceKeys.bfvw(), Core2.ResourceKeys.bhcq());
            c.Add(Core2.ResourceKeys.bfvy(), Core2.ResourceKeys.bhcr());
            c.Add(Core2.ResourceKeys.bfwa(), Core2.ResourceKeys.bhcs());
            c.Add(Core2.ResourceKeys.bfwc(), Core2.ResourceKeys.bhct());
            c.Add(Core2.ResourceKeys.bfwe(), Core2.ResourceKeys.bhcu());
            c.Add(Core2.ResourceKeys.bfwg(), Core2.ResourceKeys.bhcv());
            c.Add(Core2.ResourceKeys.bfwi(), Core2.ResourceKeys.bhcw());
            // avhr supplies the value here, outside the bh run. It is not checked against other
            // values.
            c.Add(Core2.ResourceKeys.bfwk(), Core2.ResourceKeys.avhr());
            c.Add(Core2.ResourceKeys.bfwl(), Core2.ResourceKeys.bhcx());
            c.Add(Core2.ResourceKeys.bfwn(), Core2.ResourceKeys.bhcy());
            c.Add(Core2.ResourceKeys.bfwp(), Core2.ResourceKeys.bhcz());
            c.Add(Core2.ResourceKeys.bfwr(), Core2.ResourceKeys.bhda());
            c.Add(Core2.ResourceKeys.bfwt(), Core2.ResourceKeys.bhdb());
            c.Add(Core2.ResourceKeys.bfwv(), Core2.ResourceKeys.bhdc());
            c.Add(Core2.ResourceKeys.bfwx(), Core2.ResourceKeys.bhdd());
            c.Add(Core2.ResourceKeys.bfwz(), Core2.ResourceKeys.bhde());
            c.Add(Core2.ResourceKeys.bfxb(), Core2.ResourceKeys.bhdf());
            c.Add(Core2.ResourceKeys.bfxd(), Core2.ResourceKeys.bhdg());
            c.Add(Core2.ResourceKeys.bfxe(), Core2.ResourceKeys.bhdh());
            c.Add(Core2.ResourceKeys.bfxg(), Core2.ResourceKeys.bhdi());
            c.Add(Core2.ResourceKeys.bfxi(), Core2.ResourceKeys.bhdj());
            c.Add(Core2.ResourceKeys.bfxk(), Core2.ResourceKeys.bhdk());
            c.Add(Core2.ResourceKeys.bfxm(), Core2.ResourceKeys.bhdl());
            c.Add(Core2.ResourceKeys.bfxn(), Core2.ResourceKeys.bhdm());
            c.Add(Core2.ResourceKeys.bfxp(), Core2.ResourceKeys.bhdn());
            c.Add(Core2.ResourceKeys.bfxr(), Core2.ResourceKeys.bhdo());
            c.Add(Core2.ResourceKeys.bfxt(), Core2.ResourceKeys.bhdp());
            c.Add(Core2.ResourceKeys.bfxv(), Core2.ResourceKeys.bhdq());
            c.Add(Core2.ResourceKeys.bfxx(), Core2.ResourceKeys.bhdr());
            // Final entry of AddBlock5. Populate has now added 500 entries.
            c.Add(Core2.ResourceKeys.bfxz(), Core2.ResourceKeys.bhds());
        }
        /// <summary>
        /// Adds the sixth and last group of 100 pairs. If AddBlock6 throws, AddBlock7 is skipped,
        /// leaving c between 500 and 599 entries larger than at the start.
        /// </summary>
        private void AddBlock6(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bfyb(), Core2.ResourceKeys.bhdt());
            c.Add(Core2.ResourceKeys.bfyd(), Core2.ResourceKeys.bhdu());
            c.Add(Core2.ResourceKeys.bfyf(), Core2.ResourceKeys.bhdv());
            c.Add(Core2.ResourceKeys.bfyh(), Core2.ResourceKeys.bhdw());
            c.Add(Core2.ResourceKeys.bfyj(), Core2.ResourceKeys.bhdx());
            c.Add(Core2.ResourceKeys.bfyl(), Core2.ResourceKeys.bhdy());
            c.Add(Core2.ResourceKeys.bfyn(), Core2.ResourceKeys.bhdz());
            // Second use of bhak, first used for bfru in AddBlock5.
            c.Add(Core2.ResourceKeys.bfyp(), Core2.ResourceKeys.bhak());
            c.Add(Core2.ResourceKeys.bfyr(), Core2.ResourceKeys.bhea());
            c.Add(Core2.ResourceKeys.bfyt(), Core2.ResourceKeys.bheb());
            c.Add(Core2.ResourceKeys.bfyv(), Core2.ResourceKeys.bhec());
            c.Add(Core2.ResourceKeys.bfyx(), Core2.ResourceKeys.bhed());
            c.Add(Core2.ResourceKeys.bfyz(), Core2.ResourceKeys.bhee());
            c.Add(Core2.ResourceKeys.bfzb(), Core2.ResourceKeys.bhef());
            c.Add(Core2.ResourceKeys.bfzc(), Core2.ResourceKeys.bheg());
            c.Add(Core2.ResourceKeys.bfze(), Core2.ResourceKeys.bheh());
            c.Add(Core2.ResourceKeys.bfzg(), Core2.ResourceKeys.bhei());
            c.Add(Core2.ResourceKeys.bfzi(), Core2.ResourceKeys.bhej());
            c.Add(Core2.ResourceKeys.bfzj(), Core2.ResourceKeys.bhek());
            c.Add(Core2.ResourceKeys.bfzl(), Core2.ResourceKeys.bhel());
            c.Add(Core2.ResourceKeys.bfzn(), Core2.ResourceKeys.bhem());
            c.Add(Core2.ResourceKeys.bfzp(), Core2.ResourceKeys.bhen());
            c.Add(Core2.ResourceKeys.bfzr(), Core2.ResourceKeys.bheo());
            c.Add(Core2.ResourceKeys.bfzt(), Core2.ResourceKeys.bhep());
            c.Add(Core2.ResourceKeys.bfzv(), Core2.ResourceKeys.bheq());
            c.Add(Core2.ResourceKeys.bfzw(), Core2.ResourceKeys.bher());
            // bhes is the value for this key and again three lines down, for bgad.
            c.Add(Core2.ResourceKeys.bfzy(), Core2.ResourceKeys.bhes());
            c.Add(Core2.ResourceKeys.bfzz(), Core2.ResourceKeys.bhet());
            c.Add(Core2.ResourceKeys.bgab(), Core2.ResourceKeys.bheu());
            // Second bhes value in this block. Both keys map to whatever that accessor returns on
            // each call.
            c.Add(Core2.ResourceKeys.bgad(), Core2.ResourceKeys.bhes());
            c.Add(Core2.ResourceKeys.bgaf(), Core2.ResourceKeys.bhev());
            c.Add(Core2.ResourceKeys.bgah(), Core2.ResourceKeys.bhew());
            c.Add(Core2.ResourceKeys.bgaj(), Core2.ResourceKeys.bhex());
            c.Add(Core2.ResourceKeys.bgal(), Core2.ResourceKeys.bhey());
            c.Add(Core2.ResourceKeys.bgam(), Core2.ResourceKeys.bhez());
            c.Add(Core2.ResourceKeys.bgao(), Core2.ResourceKeys.bhfa());
            c.Add(Core2.ResourceKeys.bgaq(), Core2.ResourceKeys.bhfb());
            c.Add(Core2.ResourceKeys.bgas(), Core2.ResourceKeys.bhfc());
            c.Add(Core2.ResourceKeys.bgau(), Core2.ResourceKeys.bhfd());
            c.Add(Core2.ResourceKeys.bgaw(), Core2.ResourceKeys.bhfe());
            c.Add(Core2.ResourceKeys.bgay(), Core2.ResourceKeys.bhff());
            c.Add(Core2.ResourceKeys.bgba(), Core2.ResourceKeys.bhfg());
            c.Add(Core2.ResourceKeys.bgbc(), Core2.ResourceKeys.bhfh());
            // bgus repeats the value given to bfhd in AddBlock3.
            c.Add(Core2.ResourceKeys.bgbe(), Core2.ResourceKeys.bgus());
            c.Add(Core2.ResourceKeys.bgbf(), Core2.ResourceKeys.bhfi());
            c.Add(Core2.ResourceKeys.bgbh(), Core2.ResourceKeys.bhfj());
            c.Add(Core2.ResourceKeys.bgbj(), Core2.ResourceKeys.bhfk());
            c.Add(Core2.ResourceKeys.bgbl(), Core2.ResourceKeys.bhfl());
            c.Add(Core2.ResourceKeys.bgbn(), Core2.ResourceKeys.bhfm());
            c.Add(Core2.ResourceKeys.bgbp(), Core2.ResourceKeys.bhfn());
            c.Add(Core2.ResourceKeys.bgbr(), Core2.ResourceKeys.bhfo());
            c.Add(Core2.ResourceKeys.bgbt(), Core2.ResourceKeys.bhfp());
            // aqqq gives this key from outside the bg run.
            c.Add(Core2.ResourceKeys.aqqq(), Core2.ResourceKeys.bhfq());
            c.Add(Core2.ResourceKeys.bgbw(), Core2.ResourceKeys.bhfr());
            c.Add(Core2.ResourceKeys.bgby(), Core2.ResourceKeys.bhfs());
            c.Add(Core2.ResourceKeys.bgca(), Core2.ResourceKeys.bhft());
            c.Add(Core2.ResourceKeys.bgcb(), Core2.ResourceKeys.bhfu());
            c.Add(Core2.ResourceKeys.bgcd(), Core2.ResourceKeys.bhfv());
            // alkn provides the value, outside the bh run. Values are taken as-is.
            c.Add(Core2.ResourceKeys.bgcf(), Core2.ResourceKeys.alkn());
            c.Add(Core2.ResourceKeys.bgcg(), Core2.ResourceKeys.bhfw());
            c.Add(Core2.ResourceKeys.bgci(), Core2.ResourceKeys.bhfx());
            c.Add(Core2.ResourceKeys.bgck(), Core2.ResourceKeys.bhfy());
            c.Add(Core2.ResourceKeys.bgcm(), Core2.ResourceKeys.bhfz());
            // apya and apyg key this line and the next. Their values continue the bhg sequence.
            c.Add(Core2.ResourceKeys.apya(), Core2.ResourceKeys.bhga());
            c.Add(Core2.ResourceKeys.apyg(), Core2.ResourceKeys.bhgb());
            c.Add(Core2.ResourceKeys.bgcq(), Core2.ResourceKeys.bhgc());
            c.Add(Core2.ResourceKeys.bgcs(), Core2.ResourceKeys.bhgd());
            c.Add(Core2.ResourceKeys.bgcu(), Core2.ResourceKeys.bhge());
            c.Add(Core2.ResourceKeys.bgcw(), Core2.ResourceKeys.bhgf());
            c.Add(Core2.ResourceKeys.bgcy(), Core2.ResourceKeys.bhgg());
            c.Add(Core2.ResourceKeys.bgda(), Core2.ResourceKeys.bhgh());
            // avvg gives a key in the middle of the bg run. Every key accessor's result must still
            // be new to c.
            c.Add(Core2.ResourceKeys.avvg(), Core2.ResourceKeys.bhgi());
            c.Add(Core2.ResourceKeys.bgdc(), Core2.ResourceKeys.bhgj());
            c.Add(Core2.ResourceKeys.bgde(), Core2.ResourceKeys.bhgk());
            c.Add(Core2.ResourceKeys.bgdf(), Core2.ResourceKeys.bhgl());
            // aqkz provides this key, with bhgm as its value.
            c.Add(Core2.ResourceKeys.aqkz(), Core2.ResourceKeys.bhgm());
            c.Add(Core2.ResourceKeys.bgdi(), Core2.ResourceKeys.bhgn());
            c.Add(Core2.ResourceKeys.bgdk(), Core2.ResourceKeys.bhgo());
            c.Add(Core2.ResourceKeys.bgdm(), Core2.ResourceKeys.bhgp());
            c.Add(Core2.ResourceKeys.bgdo(), Core2.ResourceKeys.bhgq());
            c.Add(Core2.ResourceKeys.bgdq(), Core2.ResourceKeys.bhgr());
            // aqos and aqqt key this line and the next. Both results must be absent from c when
            // their Add runs.
            c.Add(Core2.ResourceKeys.aqos(), Core2.ResourceKeys.bhgs());
            c.Add(Core2.ResourceKeys.aqqt(), Core2.ResourceKeys.bhgt());
            c.Add(Core2.ResourceKeys.bgdu(), Core2.ResourceKeys.bhgu());
            c.Add(Core2.ResourceKeys.bgdv(), Core2.ResourceKeys.bhgv());
            // bhgw is the value for both this key and the next one (bgdz), the only case here
            // where consecutive lines share a value accessor.
            c.Add(Core2.ResourceKeys.bgdx(), Core2.ResourceKeys.bhgw());
            c.Add(Core2.ResourceKeys.bgdz(), Core2.ResourceKeys.bhgw());
            c.Add(Core2.ResourceKeys.bgeb(), Core2.ResourceKeys.bhgx());
            c.Add(Core2.ResourceKeys.bged(), Core2.ResourceKeys.bhgy());
            c.Add(Core2.ResourceKeys.bgef(), Core2.ResourceKeys.bhgz());
            c.Add(Core2.ResourceKeys.bgeh(), Core2.ResourceKeys.bhha());
            c.Add(Core2.ResourceKeys.bgei(), Core2.ResourceKeys.bhhb());
            c.Add(Core2.ResourceKeys.bgek(), Core2.ResourceKeys.bhhc());
            // bhbw is reused from AddBlock5, where it was the value for bfum.
            c.Add(Core2.ResourceKeys.bgem(), Core2.ResourceKeys.bhbw());
            c.Add(Core2.ResourceKeys.bgen(), Core2.ResourceKeys.bhhd());
            c.Add(Core2.ResourceKeys.bgep(), Core2.ResourceKeys.bhhe());
            // avvw supplies a key outside the bg run. Its value is bhhf.
            c.Add(Core2.ResourceKeys.avvw(), Core2.ResourceKeys.bhhf());
            c.Add(Core2.ResourceKeys.bges(), Core2.ResourceKeys.bhhg());
            c.Add(Core2.ResourceKeys.bgeu(), Core2.ResourceKeys.bhhh());
            // Last Add of AddBlock6. Populate has now added 600 entries.
            c.Add(Core2.ResourceKeys.bgew(), Core2.ResourceKeys.bhhi());
        }
        /// <summary>
        /// Adds the final 64 pairs. Several values here reuse accessors already used in earlier
        /// blocks, so a change to one of those accessors affects entries in more than one block.
        /// </summary>
        private void AddBlock7(System.Collections.Generic.Dictionary<string, string> c)
        {
            c.Add(Core2.ResourceKeys.bgey(), Core2.ResourceKeys.bhhj());
            c.Add(Core2.ResourceKeys.bgfa(), Core2.ResourceKeys.bhhk());
            c.Add(Core2.ResourceKeys.bgfc(), Core2.ResourceKeys.bhhl());
            c.Add(Core2.ResourceKeys.bgfe(), Core2.ResourceKeys.bhhm());
            c.Add(Core2.ResourceKeys.bgfg(), Core2.ResourceKeys.bhhn());
            c.Add(Core2.ResourceKeys.bgfi(), Core2.ResourceKeys.bhho());
            c.Add(Core2.ResourceKeys.bgfk(), Core2.ResourceKeys.bhhp());
            c.Add(Core2.ResourceKeys.bgfm(), Core2.ResourceKeys.bhhq());
            c.Add(Core2.ResourceKeys.bgfo(), Core2.ResourceKeys.bhhr());
            c.Add(Core2.ResourceKeys.bgfq(), Core2.ResourceKeys.bhhs());
            // aqqr and aqqp key this line and the next, in reverse alphabetical order. Swapping
            // them changes nothing in the final dictionary.
            c.Add(Core2.ResourceKeys.aqqr(), Core2.ResourceKeys.bhht());
            c.Add(Core2.ResourceKeys.aqqp(), Core2.ResourceKeys.bhhu());
            c.Add(Core2.ResourceKeys.bgfu(), Core2.ResourceKeys.bhhv());
            c.Add(Core2.ResourceKeys.bgfw(), Core2.ResourceKeys.bhhw());
            c.Add(Core2.ResourceKeys.bgfy(), Core2.ResourceKeys.bhhx());
            // avvx supplies a key. Its value, bhhy, continues the bhh sequence.
            c.Add(Core2.ResourceKeys.avvx(), Core2.ResourceKeys.bhhy());
            c.Add(Core2.ResourceKeys.bggb(), Core2.ResourceKeys.bhhz());
            c.Add(Core2.ResourceKeys.bggd(), Core2.ResourceKeys.bhia());
            c.Add(Core2.ResourceKeys.bgge(), Core2.ResourceKeys.bhib());
            c.Add(Core2.ResourceKeys.bggg(), Core2.ResourceKeys.bhic());
            c.Add(Core2.ResourceKeys.bggi(), Core2.ResourceKeys.bhid());
            c.Add(Core2.ResourceKeys.bggk(), Core2.ResourceKeys.bhie());
            c.Add(Core2.ResourceKeys.bggm(), Core2.ResourceKeys.bhif());
            c.Add(Core2.ResourceKeys.bggo(), Core2.ResourceKeys.bhig());
            c.Add(Core2.ResourceKeys.bggq(), Core2.ResourceKeys.bhih());
            c.Add(Core2.ResourceKeys.bggs(), Core2.ResourceKeys.bhii());
            c.Add(Core2.ResourceKeys.bggu(), Core2.ResourceKeys.bhij());
            c.Add(Core2.ResourceKeys.bggw(), Core2.ResourceKeys.bhik());
            c.Add(Core2.ResourceKeys.bggy(), Core2.ResourceKeys.bhil());
            c.Add(Core2.ResourceKeys.bgha(), Core2.ResourceKeys.bhim());
            c.Add(Core2.ResourceKeys.bghb(), Core2.ResourceKeys.bhin());
            c.Add(Core2.ResourceKeys.bghc(), Core2.ResourceKeys.bhio());
            c.Add(Core2.ResourceKeys.bghe(), Core2.ResourceKeys.bhip());
            c.Add(Core2.ResourceKeys.bghg(), Core2.ResourceKeys.bhiq());
            // aivk was already the value for beyd in AddBlock2, so this key shares that value
            // source.
            c.Add(Core2.ResourceKeys.bghi(), Core2.ResourceKeys.aivk());
            c.Add(Core2.ResourceKeys.bghk(), Core2.ResourceKeys.bhir());
            // aivo repeats the value accessor used for bexz in AddBlock2.
            c.Add(Core2.ResourceKeys.bghm(), Core2.ResourceKeys.aivo());
            c.Add(Core2.ResourceKeys.bgho(), Core2.ResourceKeys.bhis());
            c.Add(Core2.ResourceKeys.bghq(), Core2.ResourceKeys.bhit());
            c.Add(Core2.ResourceKeys.bghs(), Core2.ResourceKeys.bhiu());
            // aqwq gives this key from outside the bg run, paired with bhiv.
            c.Add(Core2.ResourceKeys.aqwq(), Core2.ResourceKeys.bhiv());
            c.Add(Core2.ResourceKeys.bghv(), Core2.ResourceKeys.bhiw());
            c.Add(Core2.ResourceKeys.bghx(), Core2.ResourceKeys.bhix());
            c.Add(Core2.ResourceKeys.bghz(), Core2.ResourceKeys.bhiy());
            c.Add(Core2.ResourceKeys.bgib(), Core2.ResourceKeys.bhiz());
            c.Add(Core2.ResourceKeys.bgid(), Core2.ResourceKeys.bhja());
            c.Add(Core2.ResourceKeys.bgif(), Core2.ResourceKeys.bhjb());
            c.Add(Core2.ResourceKeys.bgih(), Core2.ResourceKeys.bhjc());
            c.Add(Core2.ResourceKeys.bgij(), Core2.ResourceKeys.bhjd());
            c.Add(Core2.ResourceKeys.bgil(), Core2.ResourceKeys.bhje());
            c.Add(Core2.ResourceKeys.bgin(), Core2.ResourceKeys.bhjf());
            // bhaw is reused from AddBlock5, where it was the value for bfsp.
            c.Add(Core2.ResourceKeys.bgio(), Core2.ResourceKeys.bhaw());
            c.Add(Core2.ResourceKeys.bgiq(), Core2.ResourceKeys.bhjg());
            c.Add(Core2.ResourceKeys.bgir(), Core2.ResourceKeys.bhjh());
            // bgyk was first used for bfnx in AddBlock4. Here it becomes the value of a second
            // key.
            c.Add(Core2.ResourceKeys.bgis(), Core2.ResourceKeys.bgyk());
            c.Add(Core2.ResourceKeys.bgit(), Core2.ResourceKeys.bhji());
            // bgnh, used first for betf in AddBlock1, serves as a value here and again five lines
            // below, making it the most reused value accessor in the file.
            c.Add(Core2.ResourceKeys.bgiu(), Core2.ResourceKeys.bgnh());
            // bgrs repeats the value accessor used for bfbk in AddBlock2.
            c.Add(Core2.ResourceKeys.bgiv(), Core2.ResourceKeys.bgrs());
            c.Add(Core2.ResourceKeys.bgiw(), Core2.ResourceKeys.bhjj());
            c.Add(Core2.ResourceKeys.bgiy(), Core2.ResourceKeys.bhjk());
            c.Add(Core2.ResourceKeys.bgja(), Core2.ResourceKeys.bhjl());
            // Third use of bgnh. All three keys map to whatever that accessor returns on each
            // call.
            c.Add(Core2.ResourceKeys.bgjb(), Core2.ResourceKeys.bgnh());
            c.Add(Core2.ResourceKeys.bgjc(), Core2.ResourceKeys.bhjm());
            // Last Add of the whole Populate call. If it returns, every pair was inserted and c's
            // count is exactly 664 higher than before Populate began.
            c.Add(Core2.ResourceKeys.bgjd(), Core2.ResourceKeys.bhjn());
        }
    }
}
