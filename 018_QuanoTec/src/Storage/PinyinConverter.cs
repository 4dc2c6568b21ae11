/*
 * Converts text into readings and initials using string tables whose contents come from
 * Core2.ResourceKeys calls made once, when the type is first initialized. PinyinTable pairs a
 * reading (index 0) with a string of characters that share it (index 1), and InitialGroups holds
 * strings whose first character is the letter reported for every later character in that string.
 * ToInitials replaces each character through a char-to-reading dictionary that GetCharInitialMap
 * builds lazily from PinyinTable and then shares across all callers. ConvertGbkToInitials reaches
 * the same readings by scanning PinyinTable directly, but only for characters whose encoded lead
 * byte falls in a fixed window. GetFirstLetters instead emits one uppercase letter per ASCII
 * letter or grouped character, and no call order is required because the dictionary is built on
 * first use.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Text;

namespace Storage
{
	/// <summary>
	///汉语拼音辅助工具，将汉字转化为拼音，或者获取汉字的第一个拼音。
	/// </summary>
	internal class PinyinConverter
	{

		#region 拼音对应表
		/// <summary>
		/// Each row is a two-element array: element 0 is the string written out for a match, and
		/// element 1 is a run of characters that all map to it. Row order matters, because both
		/// BuildCharInitialMap and ConvertGbkToInitials let the first row that contains a character
		/// win. If the same character sits in two rows, later rows never affect the output for it.
		/// Both elements must be non-null, since element 1 is walked and searched without a null
		/// check.
		/// </summary>
		private static readonly string[][] PinyinTable =
		{
			new string[]{ Core2.ResourceKeys.anjq(), Core2.ResourceKeys.anjr()},
			new string[]{ Core2.ResourceKeys.anjs(), Core2.ResourceKeys.anjt()},
			new string[]{ Core2.ResourceKeys.anju(), Core2.ResourceKeys.anjv()},
			new string[]{ Core2.ResourceKeys.anjw(), Core2.ResourceKeys.anjx()},
			new string[]{ Core2.ResourceKeys.anjy(), Core2.ResourceKeys.anjz()},
			new string[]{ Core2.ResourceKeys.anka(), Core2.ResourceKeys.ankb()},
			new string[]{ Core2.ResourceKeys.ankc(), Core2.ResourceKeys.ankd()},
			new string[]{ Core2.ResourceKeys.anke(), Core2.ResourceKeys.ankf()},
			new string[]{ Core2.ResourceKeys.ankg(), Core2.ResourceKeys.ankh()},
			new string[]{ Core2.ResourceKeys.anki(), Core2.ResourceKeys.ankj()},
			new string[]{ Core2.ResourceKeys.ankk(), Core2.ResourceKeys.ankl()},
			new string[]{ Core2.ResourceKeys.ankm(), Core2.ResourceKeys.ankn()},
			new string[]{ Core2.ResourceKeys.anko(), Core2.ResourceKeys.ankp()},
			new string[]{ Core2.ResourceKeys.ankq(), Core2.ResourceKeys.ankr()},
			new string[]{ Core2.ResourceKeys.anks(), Core2.ResourceKeys.ankt()},
			new string[]{ Core2.ResourceKeys.anku(), Core2.ResourceKeys.ankv()},
			new string[]{ Core2.ResourceKeys.ankw(), Core2.ResourceKeys.ankx()},
			new string[]{ Core2.ResourceKeys.anky(), Core2.ResourceKeys.ankz()},
			new string[]{ Core2.ResourceKeys.anla(), Core2.ResourceKeys.anlb()},
			new string[]{ Core2.ResourceKeys.anlc(), Core2.ResourceKeys.anld()},
			new string[]{ Core2.ResourceKeys.anle(), Core2.ResourceKeys.anlf()},
			new string[]{ Core2.ResourceKeys.anlg(), Core2.ResourceKeys.anlh()},
			new string[]{ Core2.ResourceKeys.anli(), Core2.ResourceKeys.anlj()},
			new string[]{ Core2.ResourceKeys.anlk(), Core2.ResourceKeys.anll()},
			new string[]{ Core2.ResourceKeys.anlm(), Core2.ResourceKeys.anln()},
			new string[]{ Core2.ResourceKeys.anlo(), Core2.ResourceKeys.anlp()},
			new string[]{ Core2.ResourceKeys.anlq(), Core2.ResourceKeys.anlr()},
			new string[]{ Core2.ResourceKeys.anls(), Core2.ResourceKeys.anlt()},
			new string[]{ Core2.ResourceKeys.anlu(), Core2.ResourceKeys.anlv()},
			new string[]{ Core2.ResourceKeys.anlw(), Core2.ResourceKeys.anlx()},
			new string[]{ Core2.ResourceKeys.anly(), Core2.ResourceKeys.anlz()},
			new string[]{ Core2.ResourceKeys.anma(), Core2.ResourceKeys.anmb()},
			new string[]{ Core2.ResourceKeys.anmc(), Core2.ResourceKeys.anmd()},
			new string[]{ Core2.ResourceKeys.anme(), Core2.ResourceKeys.anmf()},
			new string[]{ Core2.ResourceKeys.anmg(), Core2.ResourceKeys.anmh()},
			new string[]{ Core2.ResourceKeys.anmi(), Core2.ResourceKeys.anmj()},
			new string[]{ Core2.ResourceKeys.anmk(), Core2.ResourceKeys.anml()},
			new string[]{ Core2.ResourceKeys.anmm(), Core2.ResourceKeys.anmn()},
			new string[]{ Core2.ResourceKeys.anmo(), Core2.ResourceKeys.anmp()},
			new string[]{ Core2.ResourceKeys.anmq(), Core2.ResourceKeys.anmr()},
			new string[]{ Core2.ResourceKeys.anms(), Core2.ResourceKeys.anmt()},
			new string[]{ Core2.ResourceKeys.anmu(), Core2.ResourceKeys.anmv()},
			new string[]{ Core2.ResourceKeys.anmw(), Core2.ResourceKeys.anmx()},
			new string[]{ Core2.ResourceKeys.anmy(), Core2.ResourceKeys.anmz()},
			new string[]{ Core2.ResourceKeys.anna(), Core2.ResourceKeys.annb()},
			new string[]{ Core2.ResourceKeys.annc(), Core2.ResourceKeys.annd()},
			new string[]{ Core2.ResourceKeys.anne(), Core2.ResourceKeys.annf()},
			new string[]{ Core2.ResourceKeys.anng(), Core2.ResourceKeys.annh()},
			new string[]{ Core2.ResourceKeys.anni(), Core2.ResourceKeys.annj()},
			new string[]{ Core2.ResourceKeys.annk(), Core2.ResourceKeys.annl()},
			new string[]{ Core2.ResourceKeys.annm(), Core2.ResourceKeys.annn()},
			new string[]{ Core2.ResourceKeys.anno(), Core2.ResourceKeys.annp()},
			new string[]{ Core2.ResourceKeys.annq(), Core2.ResourceKeys.annr()},
			new string[]{ Core2.ResourceKeys.anns(), Core2.ResourceKeys.annt()},
			new string[]{ Core2.ResourceKeys.annu(), Core2.ResourceKeys.annv()},
			new string[]{ Core2.ResourceKeys.annw(), Core2.ResourceKeys.annx()},
			new string[]{ Core2.ResourceKeys.anny(), Core2.ResourceKeys.annz()},
			new string[]{ Core2.ResourceKeys.anoa(), Core2.ResourceKeys.anob()},
			new string[]{ Core2.ResourceKeys.anoc(), Core2.ResourceKeys.anod()},
			new string[]{ Core2.ResourceKeys.anoe(), Core2.ResourceKeys.anof()},
			new string[]{ Core2.ResourceKeys.anog(), Core2.ResourceKeys.anoh()},
			new string[]{ Core2.ResourceKeys.anoi(), Core2.ResourceKeys.anoj()},
			new string[]{ Core2.ResourceKeys.anok(), Core2.ResourceKeys.anol()},
			new string[]{ Core2.ResourceKeys.anom(), Core2.ResourceKeys.anon()},
			new string[]{ Core2.ResourceKeys.anoo(), Core2.ResourceKeys.anop()},
			new string[]{ Core2.ResourceKeys.anoq(), Core2.ResourceKeys.anor()},
			new string[]{ Core2.ResourceKeys.anos(), Core2.ResourceKeys.anot()},
			new string[]{ Core2.ResourceKeys.anou(), Core2.ResourceKeys.anov()},
			new string[]{ Core2.ResourceKeys.anow(), Core2.ResourceKeys.anox()},
			new string[]{ Core2.ResourceKeys.anoy(), Core2.ResourceKeys.anoz()},
			new string[]{ Core2.ResourceKeys.anpa(), Core2.ResourceKeys.anpb()},
			new string[]{ Core2.ResourceKeys.anpc(), Core2.ResourceKeys.anpd()},
			new string[]{ Core2.ResourceKeys.anpe(), Core2.ResourceKeys.anpf()},
			new string[]{ Core2.ResourceKeys.anpg(), Core2.ResourceKeys.anph()},
			new string[]{ Core2.ResourceKeys.anpi(), Core2.ResourceKeys.anpj()},
			new string[]{ Core2.ResourceKeys.anpk(), Core2.ResourceKeys.anpl()},
			new string[]{ Core2.ResourceKeys.anpm(), Core2.ResourceKeys.anpn()},
			new string[]{ Core2.ResourceKeys.anpo(), Core2.ResourceKeys.anpp()},
			new string[]{ Core2.ResourceKeys.anpq(), Core2.ResourceKeys.anpr()},
			new string[]{ Core2.ResourceKeys.anps(), Core2.ResourceKeys.anpt()},
			new string[]{ Core2.ResourceKeys.anpu(), Core2.ResourceKeys.anpv()},
			new string[]{ Core2.ResourceKeys.anpw(), Core2.ResourceKeys.anpx()},
			new string[]{ Core2.ResourceKeys.anpy(), Core2.ResourceKeys.anpz()},
			new string[]{ Core2.ResourceKeys.anqa(), Core2.ResourceKeys.anqb()},
			new string[]{ Core2.ResourceKeys.anqc(), Core2.ResourceKeys.anqd()},
			new string[]{ Core2.ResourceKeys.anqe(), Core2.ResourceKeys.anqf()},
			new string[]{ Core2.ResourceKeys.anqg(), Core2.ResourceKeys.anqh()},
			new string[]{ Core2.ResourceKeys.anqi(), Core2.ResourceKeys.anqj()},
			new string[]{ Core2.ResourceKeys.anqk(), Core2.ResourceKeys.anql()},
			new string[]{ Core2.ResourceKeys.ajsu(), Core2.ResourceKeys.anqm()},
			new string[]{ Core2.ResourceKeys.anqn(), Core2.ResourceKeys.anqo()},
			new string[]{ Core2.ResourceKeys.anqp(), Core2.ResourceKeys.anqq()},
			new string[]{ Core2.ResourceKeys.anqr(), Core2.ResourceKeys.anqs()},
			new string[]{ Core2.ResourceKeys.anqt(), Core2.ResourceKeys.anqu()},
			new string[]{ Core2.ResourceKeys.anqv(), Core2.ResourceKeys.anqw()},
			new string[]{ Core2.ResourceKeys.anqx(), Core2.ResourceKeys.anqy()},
			new string[]{ Core2.ResourceKeys.anqz(), Core2.ResourceKeys.anra()},
			new string[]{ Core2.ResourceKeys.anrb(), Core2.ResourceKeys.anrc()},
			new string[]{ Core2.ResourceKeys.anrd(), Core2.ResourceKeys.anre()},
			new string[]{ Core2.ResourceKeys.anrf(), Core2.ResourceKeys.anrg()},
			new string[]{ Core2.ResourceKeys.anrh(), Core2.ResourceKeys.anri()},
			new string[]{ Core2.ResourceKeys.anrj(), Core2.ResourceKeys.anrk()},
			new string[]{ Core2.ResourceKeys.anrl(), Core2.ResourceKeys.anrm()},
			new string[]{ Core2.ResourceKeys.anrn(), Core2.ResourceKeys.anro()},
			new string[]{ Core2.ResourceKeys.anrp(), Core2.ResourceKeys.anrq()},
			new string[]{ Core2.ResourceKeys.anrr(), Core2.ResourceKeys.anrs()},
			new string[]{ Core2.ResourceKeys.anrt(), Core2.ResourceKeys.anru()},
			new string[]{ Core2.ResourceKeys.anrv(), Core2.ResourceKeys.anrw()},
			new string[]{ Core2.ResourceKeys.anrx(), Core2.ResourceKeys.anry()},
			new string[]{ Core2.ResourceKeys.anrz(), Core2.ResourceKeys.ansa()},
			new string[]{ Core2.ResourceKeys.ansb(), Core2.ResourceKeys.ansc()},
			new string[]{ Core2.ResourceKeys.ansd(), Core2.ResourceKeys.anse()},
			new string[]{ Core2.ResourceKeys.ansf(), Core2.ResourceKeys.ansg()},
			new string[]{ Core2.ResourceKeys.ansh(), Core2.ResourceKeys.ansi()},
			new string[]{ Core2.ResourceKeys.ansj(), Core2.ResourceKeys.ansk()},
			new string[]{ Core2.ResourceKeys.ansl(), Core2.ResourceKeys.ansm()},
			new string[]{ Core2.ResourceKeys.ansn(), Core2.ResourceKeys.anso()},
			new string[]{ Core2.ResourceKeys.ansp(), Core2.ResourceKeys.ansq()},
			new string[]{ Core2.ResourceKeys.ansr(), Core2.ResourceKeys.anss()},
			new string[]{ Core2.ResourceKeys.anst(), Core2.ResourceKeys.ansu()},
			new string[]{ Core2.ResourceKeys.ansv(), Core2.ResourceKeys.answ()},
			new string[]{ Core2.ResourceKeys.ansx(), Core2.ResourceKeys.ansy()},
			new string[]{ Core2.ResourceKeys.ansz(), Core2.ResourceKeys.anta()},
			new string[]{ Core2.ResourceKeys.antb(), Core2.ResourceKeys.antc()},
			new string[]{ Core2.ResourceKeys.antd(), Core2.ResourceKeys.ante()},
			new string[]{ Core2.ResourceKeys.antf(), Core2.ResourceKeys.antg()},
			new string[]{ Core2.ResourceKeys.anth(), Core2.ResourceKeys.anti()},
			new string[]{ Core2.ResourceKeys.antj(), Core2.ResourceKeys.antk()},
			new string[]{ Core2.ResourceKeys.antl(), Core2.ResourceKeys.antm()},
			new string[]{ Core2.ResourceKeys.antn(), Core2.ResourceKeys.anto()},
			new string[]{ Core2.ResourceKeys.antp(), Core2.ResourceKeys.antq()},
			new string[]{ Core2.ResourceKeys.antr(), Core2.ResourceKeys.ants()},
			new string[]{ Core2.ResourceKeys.antt(), Core2.ResourceKeys.antu()},
			new string[]{ Core2.ResourceKeys.antv(), Core2.ResourceKeys.antw()},
			new string[]{ Core2.ResourceKeys.antx(), Core2.ResourceKeys.anty()},
			new string[]{ Core2.ResourceKeys.antz(), Core2.ResourceKeys.anua()},
			new string[]{ Core2.ResourceKeys.anub(), Core2.ResourceKeys.anuc()},
			new string[]{ Core2.ResourceKeys.anud(), Core2.ResourceKeys.anue()},
			new string[]{ Core2.ResourceKeys.anuf(), Core2.ResourceKeys.anug()},
			new string[]{ Core2.ResourceKeys.anuh(), Core2.ResourceKeys.anui()},
			new string[]{ Core2.ResourceKeys.anuj(), Core2.ResourceKeys.anuk()},
			new string[]{ Core2.ResourceKeys.anul(), Core2.ResourceKeys.anum()},
			new string[]{ Core2.ResourceKeys.anun(), Core2.ResourceKeys.anuo()},
			new string[]{ Core2.ResourceKeys.anup(), Core2.ResourceKeys.anuq()},
			new string[]{ Core2.ResourceKeys.anur(), Core2.ResourceKeys.anus()},
			new string[]{ Core2.ResourceKeys.anut(), Core2.ResourceKeys.anuu()},
			new string[]{ Core2.ResourceKeys.anuv(), Core2.ResourceKeys.anuw()},
			new string[]{ Core2.ResourceKeys.anux(), Core2.ResourceKeys.anuy()},
			new string[]{ Core2.ResourceKeys.anuz(), Core2.ResourceKeys.anva()},
			new string[]{ Core2.ResourceKeys.anvb(), Core2.ResourceKeys.anvc()},
			new string[]{ Core2.ResourceKeys.anvd(), Core2.ResourceKeys.anve()},
			new string[]{ Core2.ResourceKeys.anvf(), Core2.ResourceKeys.anvg()},
			new string[]{ Core2.ResourceKeys.anvh(), Core2.ResourceKeys.anvi()},
			new string[]{ Core2.ResourceKeys.anvj(), Core2.ResourceKeys.anvk()},
			new string[]{ Core2.ResourceKeys.anvl(), Core2.ResourceKeys.anvm()},
			new string[]{ Core2.ResourceKeys.anvn(), Core2.ResourceKeys.anvo()},
			new string[]{ Core2.ResourceKeys.anvp(), Core2.ResourceKeys.anvq()},
			new string[]{ Core2.ResourceKeys.anvr(), Core2.ResourceKeys.anvs()},
			new string[]{ Core2.ResourceKeys.anvt(), Core2.ResourceKeys.anvu()},
			new string[]{ Core2.ResourceKeys.anvv(), Core2.ResourceKeys.anvw()},
			new string[]{ Core2.ResourceKeys.anvx(), Core2.ResourceKeys.anvy()},
			new string[]{ Core2.ResourceKeys.anvz(), Core2.ResourceKeys.anwa()},
			new string[]{ Core2.ResourceKeys.anwb(), Core2.ResourceKeys.anwc()},
			new string[]{ Core2.ResourceKeys.anwd(), Core2.ResourceKeys.anwe()},
			new string[]{ Core2.ResourceKeys.anwf(), Core2.ResourceKeys.anwg()},
			new string[]{ Core2.ResourceKeys.anwh(), Core2.ResourceKeys.anwi()},
			new string[]{ Core2.ResourceKeys.anwj(), Core2.ResourceKeys.anwk()},
			new string[]{ Core2.ResourceKeys.anwl(), Core2.ResourceKeys.anwm()},
			new string[]{ Core2.ResourceKeys.anwn(), Core2.ResourceKeys.anwo()},
			new string[]{ Core2.ResourceKeys.anwp(), Core2.ResourceKeys.anwq()},
			new string[]{ Core2.ResourceKeys.anwr(), Core2.ResourceKeys.anws()},
			new string[]{ Core2.ResourceKeys.anwt(), Core2.ResourceKeys.anwu()},
			new string[]{ Core2.ResourceKeys.anwv(), Core2.ResourceKeys.anww()},
			new string[]{ Core2.ResourceKeys.anwx(), Core2.ResourceKeys.anwy()},
			new string[]{ Core2.ResourceKeys.anwz(), Core2.ResourceKeys.anxa()},
			new string[]{ Core2.ResourceKeys.anxb(), Core2.ResourceKeys.anxc()},
			new string[]{ Core2.ResourceKeys.anxd(), Core2.ResourceKeys.anxe()},
			new string[]{ Core2.ResourceKeys.anxf(), Core2.ResourceKeys.anxg()},
			new string[]{ Core2.ResourceKeys.anxh(), Core2.ResourceKeys.anxi()},
			new string[]{ Core2.ResourceKeys.anxj(), Core2.ResourceKeys.anxk()},
			new string[]{ Core2.ResourceKeys.anxl(), Core2.ResourceKeys.anxm()},
			new string[]{ Core2.ResourceKeys.anxn(), Core2.ResourceKeys.anxo()},
			new string[]{ Core2.ResourceKeys.anxp(), Core2.ResourceKeys.anxq()},
			new string[]{ Core2.ResourceKeys.anxr(), Core2.ResourceKeys.anxs()},
			new string[]{ Core2.ResourceKeys.anxt(), Core2.ResourceKeys.anxu()},
			new string[]{ Core2.ResourceKeys.anxv(), Core2.ResourceKeys.anxw()},
			new string[]{ Core2.ResourceKeys.anxx(), Core2.ResourceKeys.anxy()},
			new string[]{ Core2.ResourceKeys.anxz(), Core2.ResourceKeys.anya()},
			new string[]{ Core2.ResourceKeys.anyb(), Core2.ResourceKeys.anyc()},
			new string[]{ Core2.ResourceKeys.anyd(), Core2.ResourceKeys.anye()},
			new string[]{ Core2.ResourceKeys.anyf(), Core2.ResourceKeys.anyg()},
			new string[]{ Core2.ResourceKeys.anyh(), Core2.ResourceKeys.anyi()},
			new string[]{ Core2.ResourceKeys.anyj(), Core2.ResourceKeys.anyk()},
			new string[]{ Core2.ResourceKeys.anyl(), Core2.ResourceKeys.anym()},
			new string[]{ Core2.ResourceKeys.anyn(), Core2.ResourceKeys.anyo()},
			new string[]{ Core2.ResourceKeys.anyp(), Core2.ResourceKeys.anyq()},
			new string[]{ Core2.ResourceKeys.anyr(), Core2.ResourceKeys.anys()},
			new string[]{ Core2.ResourceKeys.anyt(), Core2.ResourceKeys.anyu()},
			new string[]{ Core2.ResourceKeys.anyv(), Core2.ResourceKeys.anyw()},
			new string[]{ Core2.ResourceKeys.anyx(), Core2.ResourceKeys.anyy()},
			new string[]{ Core2.ResourceKeys.anyz(), Core2.ResourceKeys.anza()},
			new string[]{ Core2.ResourceKeys.anzb(), Core2.ResourceKeys.anzc()},
			new string[]{ Core2.ResourceKeys.anzd(), Core2.ResourceKeys.anze()},
			new string[]{ Core2.ResourceKeys.anzf(), Core2.ResourceKeys.anzg()},
			new string[]{ Core2.ResourceKeys.anzh(), Core2.ResourceKeys.anzi()},
			new string[]{ Core2.ResourceKeys.anzj(), Core2.ResourceKeys.anzk()},
			new string[]{ Core2.ResourceKeys.anzl(), Core2.ResourceKeys.anzm()},
			new string[]{ Core2.ResourceKeys.anzn(), Core2.ResourceKeys.anzo()},
			new string[]{ Core2.ResourceKeys.ajbt(), Core2.ResourceKeys.anzp()},
			new string[]{ Core2.ResourceKeys.anzq(), Core2.ResourceKeys.anzr()},
			new string[]{ Core2.ResourceKeys.anzs(), Core2.ResourceKeys.anzt()},
			new string[]{ Core2.ResourceKeys.anzu(), Core2.ResourceKeys.anzv()},
			new string[]{ Core2.ResourceKeys.anzw(), Core2.ResourceKeys.anzx()},
			new string[]{ Core2.ResourceKeys.anzy(), Core2.ResourceKeys.anzz()},
			new string[]{ Core2.ResourceKeys.aoaa(), Core2.ResourceKeys.aoab()},
			new string[]{ Core2.ResourceKeys.aoac(), Core2.ResourceKeys.aoad()},
			new string[]{ Core2.ResourceKeys.ajsq(), Core2.ResourceKeys.aoae()},
			new string[]{ Core2.ResourceKeys.aoaf(), Core2.ResourceKeys.aoag()},
			new string[]{ Core2.ResourceKeys.aoah(), Core2.ResourceKeys.aoai()},
			new string[]{ Core2.ResourceKeys.aoaj(), Core2.ResourceKeys.aoak()},
			new string[]{ Core2.ResourceKeys.aoal(), Core2.ResourceKeys.aoam()},
			new string[]{ Core2.ResourceKeys.aoan(), Core2.ResourceKeys.aoao()},
			new string[]{ Core2.ResourceKeys.aoap(), Core2.ResourceKeys.aoaq()},
			new string[]{ Core2.ResourceKeys.aoar(), Core2.ResourceKeys.aoas()},
			new string[]{ Core2.ResourceKeys.aoat(), Core2.ResourceKeys.aoau()},
			new string[]{ Core2.ResourceKeys.aoav(), Core2.ResourceKeys.aoaw()},
			new string[]{ Core2.ResourceKeys.aoax(), Core2.ResourceKeys.aoay()},
			new string[]{ Core2.ResourceKeys.aoaz(), Core2.ResourceKeys.aoba()},
			new string[]{ Core2.ResourceKeys.aobb(), Core2.ResourceKeys.aobc()},
			new string[]{ Core2.ResourceKeys.aobd(), Core2.ResourceKeys.aobe()},
			new string[]{ Core2.ResourceKeys.aobf(), Core2.ResourceKeys.aobg()},
			new string[]{ Core2.ResourceKeys.aobh(), Core2.ResourceKeys.aobi()},
			new string[]{ Core2.ResourceKeys.aobj(), Core2.ResourceKeys.aobk()},
			new string[]{ Core2.ResourceKeys.aobl(), Core2.ResourceKeys.aobm()},
			new string[]{ Core2.ResourceKeys.aobn(), Core2.ResourceKeys.aobo()},
			new string[]{ Core2.ResourceKeys.aobp(), Core2.ResourceKeys.aobq()},
			new string[]{ Core2.ResourceKeys.aobr(), Core2.ResourceKeys.aobs()},
			new string[]{ Core2.ResourceKeys.aobt(), Core2.ResourceKeys.aobu()},
			new string[]{ Core2.ResourceKeys.aobv(), Core2.ResourceKeys.aobw()},
			new string[]{ Core2.ResourceKeys.aobx(), Core2.ResourceKeys.aoby()},
			new string[]{ Core2.ResourceKeys.akct(), Core2.ResourceKeys.aobz()},
			new string[]{ Core2.ResourceKeys.aoca(), Core2.ResourceKeys.aocb()},
			new string[]{ Core2.ResourceKeys.aocc(), Core2.ResourceKeys.aocd()},
			new string[]{ Core2.ResourceKeys.aoce(), Core2.ResourceKeys.aocf()},
			new string[]{ Core2.ResourceKeys.aocg(), Core2.ResourceKeys.aoch()},
			new string[]{ Core2.ResourceKeys.aoci(), Core2.ResourceKeys.aocj()},
			new string[]{ Core2.ResourceKeys.aock(), Core2.ResourceKeys.aocl()},
			new string[]{ Core2.ResourceKeys.aocm(), Core2.ResourceKeys.aocn()},
			new string[]{ Core2.ResourceKeys.aoco(), Core2.ResourceKeys.aocp()},
			new string[]{ Core2.ResourceKeys.aocq(), Core2.ResourceKeys.aocr()},
			new string[]{ Core2.ResourceKeys.aocs(), Core2.ResourceKeys.aoct()},
			new string[]{ Core2.ResourceKeys.aocu(), Core2.ResourceKeys.aocv()},
			new string[]{ Core2.ResourceKeys.aocw(), Core2.ResourceKeys.aocx()},
			new string[]{ Core2.ResourceKeys.aocy(), Core2.ResourceKeys.aocz()},
			new string[]{ Core2.ResourceKeys.aoda(), Core2.ResourceKeys.aodb()},
			new string[]{ Core2.ResourceKeys.aodc(), Core2.ResourceKeys.aodd()},
			new string[]{ Core2.ResourceKeys.aode(), Core2.ResourceKeys.aodf()},
			new string[]{ Core2.ResourceKeys.aodg(), Core2.ResourceKeys.aodh()},
			new string[]{ Core2.ResourceKeys.aodi(), Core2.ResourceKeys.aodj()},
			new string[]{ Core2.ResourceKeys.aodk(), Core2.ResourceKeys.aodl()},
			new string[]{ Core2.ResourceKeys.aodm(), Core2.ResourceKeys.aodn()},
			new string[]{ Core2.ResourceKeys.aodo(), Core2.ResourceKeys.aodp()},
			new string[]{ Core2.ResourceKeys.aodq(), Core2.ResourceKeys.aodr()},
			new string[]{ Core2.ResourceKeys.aods(), Core2.ResourceKeys.aodt()},
			new string[]{ Core2.ResourceKeys.aodu(), Core2.ResourceKeys.aodv()},
			new string[]{ Core2.ResourceKeys.aodw(), Core2.ResourceKeys.aodx()},
			new string[]{ Core2.ResourceKeys.aody(), Core2.ResourceKeys.aodz()},
			new string[]{ Core2.ResourceKeys.aoea(), Core2.ResourceKeys.aoeb()},
			new string[]{ Core2.ResourceKeys.aoec(), Core2.ResourceKeys.aoed()},
			new string[]{ Core2.ResourceKeys.aoee(), Core2.ResourceKeys.aoef()},
			new string[]{ Core2.ResourceKeys.aoeg(), Core2.ResourceKeys.aoeh()},
			new string[]{ Core2.ResourceKeys.aoei(), Core2.ResourceKeys.aoej()},
			new string[]{ Core2.ResourceKeys.aoek(), Core2.ResourceKeys.aoel()},
			new string[]{ Core2.ResourceKeys.aoem(), Core2.ResourceKeys.aoen()},
			new string[]{ Core2.ResourceKeys.aoeo(), Core2.ResourceKeys.aoep()},
			new string[]{ Core2.ResourceKeys.aoeq(), Core2.ResourceKeys.aoer()},
			new string[]{ Core2.ResourceKeys.aoes(), Core2.ResourceKeys.aoet()},
			new string[]{ Core2.ResourceKeys.aoeu(), Core2.ResourceKeys.aoev()},
			new string[]{ Core2.ResourceKeys.aoew(), Core2.ResourceKeys.aoex()},
			new string[]{ Core2.ResourceKeys.aoey(), Core2.ResourceKeys.aoez()},
			new string[]{ Core2.ResourceKeys.aofa(), Core2.ResourceKeys.aofb()},
			new string[]{ Core2.ResourceKeys.aofc(), Core2.ResourceKeys.aofd()},
			new string[]{ Core2.ResourceKeys.aofe(), Core2.ResourceKeys.aoff()},
			new string[]{ Core2.ResourceKeys.aofg(), Core2.ResourceKeys.aofh()},
			new string[]{ Core2.ResourceKeys.aofi(), Core2.ResourceKeys.aofj()},
			new string[]{ Core2.ResourceKeys.aofk(), Core2.ResourceKeys.aofl()},
			new string[]{ Core2.ResourceKeys.aofm(), Core2.ResourceKeys.aofn()},
			new string[]{ Core2.ResourceKeys.aofo(), Core2.ResourceKeys.aofp()},
			new string[]{ Core2.ResourceKeys.aofq(), Core2.ResourceKeys.aofr()},
			new string[]{ Core2.ResourceKeys.aofs(), Core2.ResourceKeys.aoft()},
			new string[]{ Core2.ResourceKeys.aofu(), Core2.ResourceKeys.aofv()},
			new string[]{ Core2.ResourceKeys.aofw(), Core2.ResourceKeys.aofx()},
			new string[]{ Core2.ResourceKeys.aofy(), Core2.ResourceKeys.aofz()},
			new string[]{ Core2.ResourceKeys.aoga(), Core2.ResourceKeys.aogb()},
			new string[]{ Core2.ResourceKeys.aogc(), Core2.ResourceKeys.aogd()},
			new string[]{ Core2.ResourceKeys.aoge(), Core2.ResourceKeys.aogf()},
			new string[]{ Core2.ResourceKeys.aogg(), Core2.ResourceKeys.aogh()},
			new string[]{ Core2.ResourceKeys.aogi(), Core2.ResourceKeys.aogj()},
			new string[]{ Core2.ResourceKeys.aogk(), Core2.ResourceKeys.aogl()},
			new string[]{ Core2.ResourceKeys.aogm(), Core2.ResourceKeys.aogn()},
			new string[]{ Core2.ResourceKeys.aogo(), Core2.ResourceKeys.aogp()},
			new string[]{ Core2.ResourceKeys.aogq(), Core2.ResourceKeys.aogr()},
			new string[]{ Core2.ResourceKeys.aogs(), Core2.ResourceKeys.aogt()},
			new string[]{ Core2.ResourceKeys.aogu(), Core2.ResourceKeys.aogv()},
			new string[]{ Core2.ResourceKeys.aogw(), Core2.ResourceKeys.aogx()},
			new string[]{ Core2.ResourceKeys.aogy(), Core2.ResourceKeys.aogz()},
			new string[]{ Core2.ResourceKeys.aoha(), Core2.ResourceKeys.aohb()},
			new string[]{ Core2.ResourceKeys.aohc(), Core2.ResourceKeys.aohd()},
			new string[]{ Core2.ResourceKeys.aohe(), Core2.ResourceKeys.aohf()},
			new string[]{ Core2.ResourceKeys.aohg(), Core2.ResourceKeys.aohh()},
			new string[]{ Core2.ResourceKeys.aohi(), Core2.ResourceKeys.aohj()},
			new string[]{ Core2.ResourceKeys.aohk(), Core2.ResourceKeys.aohl()},
			new string[]{ Core2.ResourceKeys.aohm(), Core2.ResourceKeys.aohn()},
			new string[]{ Core2.ResourceKeys.aoho(), Core2.ResourceKeys.aohp()},
			new string[]{ Core2.ResourceKeys.aohq(), Core2.ResourceKeys.aohr()},
			new string[]{ Core2.ResourceKeys.aohs(), Core2.ResourceKeys.aoht()},
			new string[]{ Core2.ResourceKeys.aohu(), Core2.ResourceKeys.aohv()},
			new string[]{ Core2.ResourceKeys.aohw(), Core2.ResourceKeys.aohx()},
			new string[]{ Core2.ResourceKeys.aohy(), Core2.ResourceKeys.aohz()},
			new string[]{ Core2.ResourceKeys.aoia(), Core2.ResourceKeys.aoib()},
			new string[]{ Core2.ResourceKeys.aoic(), Core2.ResourceKeys.aoid()},
			new string[]{ Core2.ResourceKeys.aoie(), Core2.ResourceKeys.aoif()},
			new string[]{ Core2.ResourceKeys.aoig(), Core2.ResourceKeys.aoih()},
			new string[]{ Core2.ResourceKeys.aoii(), Core2.ResourceKeys.aoij()},
			new string[]{ Core2.ResourceKeys.aoik(), Core2.ResourceKeys.aoil()},
			new string[]{ Core2.ResourceKeys.aoim(), Core2.ResourceKeys.aoin()},
			new string[]{ Core2.ResourceKeys.aoio(), Core2.ResourceKeys.aoip()},
			new string[]{ Core2.ResourceKeys.aoiq(), Core2.ResourceKeys.aoir()},
			new string[]{ Core2.ResourceKeys.aois(), Core2.ResourceKeys.aoit()},
			new string[]{ Core2.ResourceKeys.aoiu(), Core2.ResourceKeys.aoiv()},
			new string[]{ Core2.ResourceKeys.aoiw(), Core2.ResourceKeys.aoix()},
			new string[]{ Core2.ResourceKeys.aoiy(), Core2.ResourceKeys.aoiz()},
			new string[]{ Core2.ResourceKeys.aoja(), Core2.ResourceKeys.aojb()},
			new string[]{ Core2.ResourceKeys.aojc(), Core2.ResourceKeys.aojd()},
			new string[]{ Core2.ResourceKeys.aoje(), Core2.ResourceKeys.aojf()},
			new string[]{ Core2.ResourceKeys.aojg(), Core2.ResourceKeys.aojh()},
			new string[]{ Core2.ResourceKeys.aoji(), Core2.ResourceKeys.aojj()},
			new string[]{ Core2.ResourceKeys.aojk(), Core2.ResourceKeys.aojl()},
			new string[]{ Core2.ResourceKeys.aojm(), Core2.ResourceKeys.aojn()},
			new string[]{ Core2.ResourceKeys.aojo(), Core2.ResourceKeys.aojp()},
			new string[]{ Core2.ResourceKeys.aojq(), Core2.ResourceKeys.aojr()},
			new string[]{ Core2.ResourceKeys.aojs(), Core2.ResourceKeys.aojt()},
			new string[]{ Core2.ResourceKeys.aoju(), Core2.ResourceKeys.aojv()},
			new string[]{ Core2.ResourceKeys.aojw(), Core2.ResourceKeys.aojx()},
			new string[]{ Core2.ResourceKeys.aojy(), Core2.ResourceKeys.aojz()},
			new string[]{ Core2.ResourceKeys.aoka(), Core2.ResourceKeys.aokb()},
			new string[]{ Core2.ResourceKeys.aokc(), Core2.ResourceKeys.aokd()},
			new string[]{ Core2.ResourceKeys.aoke(), Core2.ResourceKeys.aokf()},
			new string[]{ Core2.ResourceKeys.aokg(), Core2.ResourceKeys.aokh()},
			new string[]{ Core2.ResourceKeys.aoki(), Core2.ResourceKeys.aokj()},
			new string[]{ Core2.ResourceKeys.aokk(), Core2.ResourceKeys.aokl()},
			new string[]{ Core2.ResourceKeys.aokm(), Core2.ResourceKeys.aokn()},
			new string[]{ Core2.ResourceKeys.aoko(), Core2.ResourceKeys.aokp()},
			new string[]{ Core2.ResourceKeys.aokq(), Core2.ResourceKeys.aokr()},
			new string[]{ Core2.ResourceKeys.aoks(), Core2.ResourceKeys.aokt()},
			new string[]{ Core2.ResourceKeys.aoku(), Core2.ResourceKeys.aokv()},
			new string[]{ Core2.ResourceKeys.aokw(), Core2.ResourceKeys.aokx()},
			new string[]{ Core2.ResourceKeys.aoky(), Core2.ResourceKeys.aokz()},
			new string[]{ Core2.ResourceKeys.aola(), Core2.ResourceKeys.aolb()},
			new string[]{ Core2.ResourceKeys.aolc(), Core2.ResourceKeys.aold()},
			new string[]{ Core2.ResourceKeys.aole(), Core2.ResourceKeys.aolf()},
			new string[]{ Core2.ResourceKeys.aolg(), Core2.ResourceKeys.aolh()},
			new string[]{ Core2.ResourceKeys.aoli(), Core2.ResourceKeys.aolj()},
			new string[]{ Core2.ResourceKeys.aolk(), Core2.ResourceKeys.aoll()},
			new string[]{ Core2.ResourceKeys.aolm(), Core2.ResourceKeys.aoln()},
			new string[]{ Core2.ResourceKeys.aolo(), Core2.ResourceKeys.aolp()},
			new string[]{ Core2.ResourceKeys.aolq(), Core2.ResourceKeys.aolr()},
			new string[]{ Core2.ResourceKeys.aols(), Core2.ResourceKeys.aolt()},
			new string[]{ Core2.ResourceKeys.aolu(), Core2.ResourceKeys.aolv()},
			new string[]{ Core2.ResourceKeys.aolw(), Core2.ResourceKeys.aolx()},
			new string[]{ Core2.ResourceKeys.aoly(), Core2.ResourceKeys.aolz()},
			new string[]{ Core2.ResourceKeys.aoma(), Core2.ResourceKeys.aomb()},
			new string[]{ Core2.ResourceKeys.aomc(), Core2.ResourceKeys.aomd()},
			new string[]{ Core2.ResourceKeys.aome(), Core2.ResourceKeys.aomf()},
			new string[]{ Core2.ResourceKeys.aomg(), Core2.ResourceKeys.aomh()},
			new string[]{ Core2.ResourceKeys.aomi(), Core2.ResourceKeys.aomj()},
			new string[]{ Core2.ResourceKeys.aomk(), Core2.ResourceKeys.aoml()},
			new string[]{ Core2.ResourceKeys.aomm(), Core2.ResourceKeys.aomn()},
			new string[]{ Core2.ResourceKeys.aomo(), Core2.ResourceKeys.aomp()},
			new string[]{ Core2.ResourceKeys.aomq(), Core2.ResourceKeys.aomr()},
			new string[]{ Core2.ResourceKeys.aoms(), Core2.ResourceKeys.aomt()},
			new string[]{ Core2.ResourceKeys.aomu(), Core2.ResourceKeys.aomv()},
			new string[]{ Core2.ResourceKeys.aomw(), Core2.ResourceKeys.aomx()},
			new string[]{ Core2.ResourceKeys.aomy(), Core2.ResourceKeys.aomz()},
			new string[]{ Core2.ResourceKeys.aona(), Core2.ResourceKeys.aonb()},
			new string[]{ Core2.ResourceKeys.aonc(), Core2.ResourceKeys.aond()},
			new string[]{ Core2.ResourceKeys.aone(), Core2.ResourceKeys.aonf()},
			new string[]{ Core2.ResourceKeys.aong(), Core2.ResourceKeys.aonh()},
			new string[]{ Core2.ResourceKeys.aoni(), Core2.ResourceKeys.aonj()},
			new string[]{ Core2.ResourceKeys.aonk(), Core2.ResourceKeys.aonl()},
			new string[]{ Core2.ResourceKeys.aonm(), Core2.ResourceKeys.aonn()},
			new string[]{ Core2.ResourceKeys.aono(), Core2.ResourceKeys.aonp()},
			new string[]{ Core2.ResourceKeys.aonq(), Core2.ResourceKeys.aonr()},
			new string[]{ Core2.ResourceKeys.aons(), Core2.ResourceKeys.aont()},
			new string[]{ Core2.ResourceKeys.aonu(), Core2.ResourceKeys.aonv()},
			new string[]{ Core2.ResourceKeys.aonw(), Core2.ResourceKeys.aonx()},
			new string[]{ Core2.ResourceKeys.aony(), Core2.ResourceKeys.aonz()},
			new string[]{ Core2.ResourceKeys.aooa(), Core2.ResourceKeys.aoob()},
			new string[]{ Core2.ResourceKeys.aooc(), Core2.ResourceKeys.aood()},
			new string[]{ Core2.ResourceKeys.aooe(), Core2.ResourceKeys.aoof()},
			new string[]{ Core2.ResourceKeys.aoog(), Core2.ResourceKeys.aooh()},
			new string[]{ Core2.ResourceKeys.aooi(), Core2.ResourceKeys.aooj()},
			new string[]{ Core2.ResourceKeys.aook(), Core2.ResourceKeys.aool()},
			new string[]{ Core2.ResourceKeys.aoom(), Core2.ResourceKeys.aoon()},
			new string[]{ Core2.ResourceKeys.aooo(), Core2.ResourceKeys.aoop()},
			new string[]{ Core2.ResourceKeys.aooq(), Core2.ResourceKeys.aoor()},
			new string[]{ Core2.ResourceKeys.aoos(), Core2.ResourceKeys.aoot()},
			new string[]{ Core2.ResourceKeys.aoou(), Core2.ResourceKeys.aoov()},
			new string[]{ Core2.ResourceKeys.aoow(), Core2.ResourceKeys.aoox()},
			new string[]{ Core2.ResourceKeys.aooy(), Core2.ResourceKeys.aooz()},
			new string[]{ Core2.ResourceKeys.aopa(), Core2.ResourceKeys.aopb()},
			new string[]{ Core2.ResourceKeys.aopc(), Core2.ResourceKeys.aopd()},
			new string[]{ Core2.ResourceKeys.aope(), Core2.ResourceKeys.aopf()},
			new string[]{ Core2.ResourceKeys.aopg(), Core2.ResourceKeys.aoph()},
			new string[]{ Core2.ResourceKeys.aopi(), Core2.ResourceKeys.aopj()},
			new string[]{ Core2.ResourceKeys.aopk(), Core2.ResourceKeys.aopl()},
			new string[]{ Core2.ResourceKeys.aopm(), Core2.ResourceKeys.aopn()},
			new string[]{ Core2.ResourceKeys.aopo(), Core2.ResourceKeys.aopp()},
			new string[]{ Core2.ResourceKeys.aopq(), Core2.ResourceKeys.aopr()},
			new string[]{ Core2.ResourceKeys.aops(), Core2.ResourceKeys.aopt()},
			new string[]{ Core2.ResourceKeys.aopu(), Core2.ResourceKeys.aopv()},
			new string[]{ Core2.ResourceKeys.aopw(), Core2.ResourceKeys.aopx()},
			new string[]{ Core2.ResourceKeys.aopy(), Core2.ResourceKeys.aopz()},
			new string[]{ Core2.ResourceKeys.aoqa(), Core2.ResourceKeys.aoqb()},
			new string[]{ Core2.ResourceKeys.aoqc(), Core2.ResourceKeys.aoqd()},
			new string[]{ Core2.ResourceKeys.aoqe(), Core2.ResourceKeys.aoqf()},
			new string[]{ Core2.ResourceKeys.aoqg(), Core2.ResourceKeys.aoqh()},
			new string[]{ Core2.ResourceKeys.aoqi(), Core2.ResourceKeys.aoqj()},
			new string[]{ Core2.ResourceKeys.aoqk(), Core2.ResourceKeys.aoql()},
			new string[]{ Core2.ResourceKeys.aoqm(), Core2.ResourceKeys.aoqn()},
			new string[]{ Core2.ResourceKeys.aoqo(), Core2.ResourceKeys.aoqp()},
			new string[]{ Core2.ResourceKeys.aoqq(), Core2.ResourceKeys.aoqr()},
			new string[]{ Core2.ResourceKeys.aoqs(), Core2.ResourceKeys.aoqt()},
			new string[]{ Core2.ResourceKeys.aoqu(), Core2.ResourceKeys.aoqv()},
			new string[]{ Core2.ResourceKeys.aoqw(), Core2.ResourceKeys.aoqx()},
			new string[]{ Core2.ResourceKeys.aoqy(), Core2.ResourceKeys.aoqz()},
			new string[]{ Core2.ResourceKeys.aora(), Core2.ResourceKeys.aorb()},
			new string[]{ Core2.ResourceKeys.aorc(), Core2.ResourceKeys.aord()},
			new string[]{ Core2.ResourceKeys.aore(), Core2.ResourceKeys.aorf()},
			new string[]{ Core2.ResourceKeys.aorg(), Core2.ResourceKeys.aorh()},
			new string[]{ Core2.ResourceKeys.aori(), Core2.ResourceKeys.aorj()},
			new string[]{ Core2.ResourceKeys.aork(), Core2.ResourceKeys.aorl()},
			new string[]{ Core2.ResourceKeys.aorm(), Core2.ResourceKeys.aorn()},
			new string[]{ Core2.ResourceKeys.aoro(), Core2.ResourceKeys.aorp()},
			new string[]{ Core2.ResourceKeys.aorq(), Core2.ResourceKeys.aorr()},
			new string[]{ Core2.ResourceKeys.aors(), Core2.ResourceKeys.aort()},
			new string[]{ Core2.ResourceKeys.aoru(), Core2.ResourceKeys.aorv()},
			new string[]{ Core2.ResourceKeys.aorw(), Core2.ResourceKeys.aorx()},
			new string[]{ Core2.ResourceKeys.aory(), Core2.ResourceKeys.aorz()},
			new string[]{ Core2.ResourceKeys.aosa(), Core2.ResourceKeys.aosb()},
			new string[]{ Core2.ResourceKeys.aosc(), Core2.ResourceKeys.aosd()},
			new string[]{ Core2.ResourceKeys.aose(), Core2.ResourceKeys.aosf()},
			new string[]{ Core2.ResourceKeys.aosg(), Core2.ResourceKeys.aosh()},
			new string[]{ Core2.ResourceKeys.aosi(), Core2.ResourceKeys.aosj()},
			new string[]{ Core2.ResourceKeys.aosk(), Core2.ResourceKeys.aosl()},
			new string[]{ Core2.ResourceKeys.aosm(), Core2.ResourceKeys.aosn()},
			new string[]{ Core2.ResourceKeys.aoso(), Core2.ResourceKeys.aosp()},
			new string[]{ Core2.ResourceKeys.aosq(), Core2.ResourceKeys.aosr()},
			new string[]{ Core2.ResourceKeys.aoss(), Core2.ResourceKeys.aost()},
			new string[]{ Core2.ResourceKeys.aosu(), Core2.ResourceKeys.aosv()},
			new string[]{ Core2.ResourceKeys.aosw(), Core2.ResourceKeys.aosx()},
			new string[]{ Core2.ResourceKeys.aosy(), Core2.ResourceKeys.aosz()},
			new string[]{ Core2.ResourceKeys.aota(), Core2.ResourceKeys.aotb()},
			new string[]{ Core2.ResourceKeys.aotc(), Core2.ResourceKeys.aotd()},
			new string[]{ Core2.ResourceKeys.aote(), Core2.ResourceKeys.aotf()},
			new string[]{ Core2.ResourceKeys.aotg(), Core2.ResourceKeys.aoth()},
			new string[]{ Core2.ResourceKeys.aoti(), Core2.ResourceKeys.aotj()},
			new string[]{ Core2.ResourceKeys.aotk(), Core2.ResourceKeys.aotl()},
			new string[]{ Core2.ResourceKeys.aotm(), Core2.ResourceKeys.aotn()},
			new string[]{ Core2.ResourceKeys.aoto(), Core2.ResourceKeys.aotp()},
			new string[]{ Core2.ResourceKeys.aotq(), Core2.ResourceKeys.aotr()},
			new string[]{ Core2.ResourceKeys.aots(), Core2.ResourceKeys.aott()},
			new string[]{ Core2.ResourceKeys.aotu(), Core2.ResourceKeys.aotv()},
			new string[]{ Core2.ResourceKeys.aotw(), Core2.ResourceKeys.aotx()},
			new string[]{ Core2.ResourceKeys.aoty(), Core2.ResourceKeys.aotz()}
		};

		/// <summary>
		/// Each entry is one string whose character at index 0 is the output for every character
		/// that appears after it in the same string. GetFirstLetters searches the groups in array
		/// order and stops at the first hit, so if a character appears in two groups, the earlier
		/// group decides. The field is not readonly, so a reassignment elsewhere would change every
		/// later GetFirstLetters result.
		/// </summary>
		private static string[] InitialGroups = new string[]{
			Core2.ResourceKeys.aoua(), Core2.ResourceKeys.aoub(), Core2.ResourceKeys.aouc(), Core2.ResourceKeys.aoud(), Core2.ResourceKeys.aoue(), Core2.ResourceKeys.aouf(), Core2.ResourceKeys.aoug(), Core2.ResourceKeys.aouh(), Core2.ResourceKeys.aoui(), Core2.ResourceKeys.aouj(),
			Core2.ResourceKeys.aouk(), Core2.ResourceKeys.aoul(), Core2.ResourceKeys.aoum(), Core2.ResourceKeys.aoun(), Core2.ResourceKeys.aouo(), Core2.ResourceKeys.aoup(), Core2.ResourceKeys.aouq(), Core2.ResourceKeys.aour(), Core2.ResourceKeys.aous(), Core2.ResourceKeys.aout(),
			Core2.ResourceKeys.aouu(), Core2.ResourceKeys.aouv(), Core2.ResourceKeys.aouw(), Core2.ResourceKeys.aoux(), Core2.ResourceKeys.aouy(), Core2.ResourceKeys.aouz(), Core2.ResourceKeys.aova(), Core2.ResourceKeys.aovb(), Core2.ResourceKeys.aovc(), Core2.ResourceKeys.aovd(),
			Core2.ResourceKeys.aove(), Core2.ResourceKeys.aovf(), Core2.ResourceKeys.aovg(), Core2.ResourceKeys.aovh(), Core2.ResourceKeys.aovi(), Core2.ResourceKeys.aovj(), Core2.ResourceKeys.aovk(), Core2.ResourceKeys.aovl(), Core2.ResourceKeys.aovm(), Core2.ResourceKeys.aovn(),
			Core2.ResourceKeys.aovo(), Core2.ResourceKeys.aovp(), Core2.ResourceKeys.aovq(), Core2.ResourceKeys.aovr(), Core2.ResourceKeys.aovs(), Core2.ResourceKeys.aovt(), Core2.ResourceKeys.aovu(), Core2.ResourceKeys.aovv(), Core2.ResourceKeys.aovw(), Core2.ResourceKeys.aovx(),
			Core2.ResourceKeys.aovy(), Core2.ResourceKeys.aovz(), Core2.ResourceKeys.aowa(), Core2.ResourceKeys.aowb(), Core2.ResourceKeys.aowc(), Core2.ResourceKeys.aowd(), Core2.ResourceKeys.aowe(), Core2.ResourceKeys.aowf(), Core2.ResourceKeys.aowg(), Core2.ResourceKeys.aowh(),
			Core2.ResourceKeys.aowi(), Core2.ResourceKeys.aowj(), Core2.ResourceKeys.aowk(), Core2.ResourceKeys.aowl(), Core2.ResourceKeys.aowm(), Core2.ResourceKeys.aown(), Core2.ResourceKeys.aowo(), Core2.ResourceKeys.aowp(), Core2.ResourceKeys.aowq(), Core2.ResourceKeys.aowr(),
			Core2.ResourceKeys.aows(), Core2.ResourceKeys.aowt(), Core2.ResourceKeys.aowu(), Core2.ResourceKeys.aowv(), Core2.ResourceKeys.aoww(), Core2.ResourceKeys.aowx(), Core2.ResourceKeys.aowy(), Core2.ResourceKeys.aowz(), Core2.ResourceKeys.aoxa(), Core2.ResourceKeys.aoxb(),
			Core2.ResourceKeys.aoxc(), Core2.ResourceKeys.aoxd(), Core2.ResourceKeys.aoxe(), Core2.ResourceKeys.aoxf(), Core2.ResourceKeys.aoxg(), Core2.ResourceKeys.aoxh(), Core2.ResourceKeys.aoxi(), Core2.ResourceKeys.aoxj(), Core2.ResourceKeys.aoxk(), Core2.ResourceKeys.aoxl(),
			Core2.ResourceKeys.aoxm(), Core2.ResourceKeys.aoxn(), Core2.ResourceKeys.aoxo(), Core2.ResourceKeys.aoxp(), Core2.ResourceKeys.aoxq(), Core2.ResourceKeys.aoxr(), Core2.ResourceKeys.aoxs(), Core2.ResourceKeys.aoxt(), Core2.ResourceKeys.aoxu(), Core2.ResourceKeys.aoxv(),
			Core2.ResourceKeys.aoxw(), Core2.ResourceKeys.aoxx(), Core2.ResourceKeys.aoxy(), Core2.ResourceKeys.aoxz(), Core2.ResourceKeys.aoya(), Core2.ResourceKeys.aoyb(), Core2.ResourceKeys.aoyc(), Core2.ResourceKeys.aoyd(), Core2.ResourceKeys.aoye(), Core2.ResourceKeys.aoyf(),
			Core2.ResourceKeys.aoyg(), Core2.ResourceKeys.aoyh(), Core2.ResourceKeys.aoyi(), Core2.ResourceKeys.aoyj(), Core2.ResourceKeys.aoyk(), Core2.ResourceKeys.aoyl(), Core2.ResourceKeys.aoym(), Core2.ResourceKeys.aoyn(), Core2.ResourceKeys.aoyo(), Core2.ResourceKeys.aoyp(),
			Core2.ResourceKeys.aoyq(), Core2.ResourceKeys.aoyr(), Core2.ResourceKeys.aoys(), Core2.ResourceKeys.aoyt(), Core2.ResourceKeys.aoyu(), Core2.ResourceKeys.aoyv(), Core2.ResourceKeys.aoyw(), Core2.ResourceKeys.aoyx(), Core2.ResourceKeys.aoyy(), Core2.ResourceKeys.aoyz(),
			Core2.ResourceKeys.aoza(), Core2.ResourceKeys.aozb(), Core2.ResourceKeys.aozc(), Core2.ResourceKeys.aozd(), Core2.ResourceKeys.aoze(), Core2.ResourceKeys.aozf(), Core2.ResourceKeys.aozg(), Core2.ResourceKeys.aozh(), Core2.ResourceKeys.aozi(), Core2.ResourceKeys.aozj(),
			Core2.ResourceKeys.aozk(), Core2.ResourceKeys.aozl(), Core2.ResourceKeys.aozm(), Core2.ResourceKeys.aozn(), Core2.ResourceKeys.aozo(), Core2.ResourceKeys.aozp(), Core2.ResourceKeys.aozq(), Core2.ResourceKeys.aozr(), Core2.ResourceKeys.aozs(), Core2.ResourceKeys.aozt(),
			Core2.ResourceKeys.aozu(), Core2.ResourceKeys.aozv(), Core2.ResourceKeys.aozw(), Core2.ResourceKeys.aozx(), Core2.ResourceKeys.aozy(), Core2.ResourceKeys.aozz(), Core2.ResourceKeys.apaa(), Core2.ResourceKeys.apab(), Core2.ResourceKeys.apac(), Core2.ResourceKeys.apad(),
			Core2.ResourceKeys.apae(), Core2.ResourceKeys.apaf(), Core2.ResourceKeys.apag(), Core2.ResourceKeys.apah(), Core2.ResourceKeys.apai(), Core2.ResourceKeys.apaj(), Core2.ResourceKeys.apak(), Core2.ResourceKeys.apal(), Core2.ResourceKeys.apam(), Core2.ResourceKeys.apan(),
			Core2.ResourceKeys.apao(), Core2.ResourceKeys.apap(), Core2.ResourceKeys.apaq(), Core2.ResourceKeys.apar(), Core2.ResourceKeys.apas(), Core2.ResourceKeys.apat(), Core2.ResourceKeys.apau(), Core2.ResourceKeys.apav(), Core2.ResourceKeys.apaw(), Core2.ResourceKeys.apax(),
			Core2.ResourceKeys.apay(), Core2.ResourceKeys.apaz(), Core2.ResourceKeys.apba(), Core2.ResourceKeys.apbb(), Core2.ResourceKeys.apbc(), Core2.ResourceKeys.apbd(), Core2.ResourceKeys.apbe(), Core2.ResourceKeys.apbf(), Core2.ResourceKeys.apbg(), Core2.ResourceKeys.apbh(),
			Core2.ResourceKeys.apbi(), Core2.ResourceKeys.apbj(), Core2.ResourceKeys.apbk(), Core2.ResourceKeys.apbl(), Core2.ResourceKeys.apbm(), Core2.ResourceKeys.apbn(), Core2.ResourceKeys.apbo(), Core2.ResourceKeys.apbp(), Core2.ResourceKeys.apbq(), Core2.ResourceKeys.apbr(),
			Core2.ResourceKeys.apbs(), Core2.ResourceKeys.apbt(), Core2.ResourceKeys.apbu(), Core2.ResourceKeys.apbv(), Core2.ResourceKeys.apbw(), Core2.ResourceKeys.apbx(), Core2.ResourceKeys.apby(), Core2.ResourceKeys.apbz(), Core2.ResourceKeys.apca(), Core2.ResourceKeys.apcb(),
			Core2.ResourceKeys.apcc(), Core2.ResourceKeys.apcd(), Core2.ResourceKeys.apce(), Core2.ResourceKeys.apcf(), Core2.ResourceKeys.apcg(), Core2.ResourceKeys.apch(), Core2.ResourceKeys.apci(), Core2.ResourceKeys.apcj(), Core2.ResourceKeys.apck(), Core2.ResourceKeys.apcl(),
			Core2.ResourceKeys.apcm(), Core2.ResourceKeys.apcn(), Core2.ResourceKeys.apco(), Core2.ResourceKeys.apcp(), Core2.ResourceKeys.apcq(), Core2.ResourceKeys.apcr(), Core2.ResourceKeys.apcs(), Core2.ResourceKeys.apct(), Core2.ResourceKeys.apcu(), Core2.ResourceKeys.apcv(),
			Core2.ResourceKeys.apcw(), Core2.ResourceKeys.apcx(), Core2.ResourceKeys.apcy(), Core2.ResourceKeys.apcz(), Core2.ResourceKeys.apda(), Core2.ResourceKeys.apdb(), Core2.ResourceKeys.apdc(), Core2.ResourceKeys.apdd(), Core2.ResourceKeys.apde(), Core2.ResourceKeys.apdf(),
			Core2.ResourceKeys.apdg(), Core2.ResourceKeys.apdh(), Core2.ResourceKeys.apdi(), Core2.ResourceKeys.apdj(), Core2.ResourceKeys.apdk(), Core2.ResourceKeys.apdl(), Core2.ResourceKeys.apdm(), Core2.ResourceKeys.apdn(), Core2.ResourceKeys.apdo(), Core2.ResourceKeys.apdp(),
			Core2.ResourceKeys.apdq(), Core2.ResourceKeys.apdr(), Core2.ResourceKeys.apds(), Core2.ResourceKeys.apdt(), Core2.ResourceKeys.apdu(), Core2.ResourceKeys.apdv(), Core2.ResourceKeys.apdw(), Core2.ResourceKeys.apdx(), Core2.ResourceKeys.apdy(), Core2.ResourceKeys.apdz(),
			Core2.ResourceKeys.apea(), Core2.ResourceKeys.apeb(), Core2.ResourceKeys.apec(), Core2.ResourceKeys.aped(), Core2.ResourceKeys.apee(), Core2.ResourceKeys.apef(), Core2.ResourceKeys.apeg(), Core2.ResourceKeys.apeh(), Core2.ResourceKeys.apei(), Core2.ResourceKeys.apej()
		};

		#endregion

		#region 获取拼音表
		/// <summary>
		/// Holds the cached char-to-reading dictionary. It stays null until the first
		/// GetCharInitialMap call, then keeps the same instance for the life of the process.
		/// </summary>
		private static Dictionary<char, string> charMap = null;
		/// <summary>
		/// Dedicated lock object, so that only one thread at a time can run BuildCharInitialMap
		/// during the first fill of charMap.
		/// </summary>
		private static object charMapLock = new object();

		/// <summary>
		/// Returns the cached dictionary and builds it on the first call. Every caller gets the
		/// same Dictionary instance rather than a copy. Any Add or Remove made through the returned
		/// reference therefore changes what ToInitials and all later callers see. The dictionary is
		/// not wrapped for concurrent use, so callers should only read from it.
		/// </summary>
		public static Dictionary<char, string> GetCharInitialMap()
		{

			// The first, unlocked test lets every call after initialization return at once,
			// without taking the lock.
			if (charMap == null)
			{
				// Only threads that saw null get here. They queue on charMapLock, so the
				// potentially large build runs once rather than once per racing thread.
				lock (charMapLock)
				{
					// Tested again inside the lock because another thread may have finished the
					// build while this one waited. Without this second test, each waiting thread
					// would rebuild the map and replace the cached instance.
					if (charMap == null)
					{
						// The dictionary is fully built before it is assigned, so a caller that
						// sees a non-null charMap is handed a map that already has every table row
						// in it.
						charMap = BuildCharInitialMap();
					}
				}
			}
			// Returns the shared instance, which is identical on every call after the first.
			return charMap;
		}

		/// <summary>
		/// Flattens PinyinTable into one entry per distinct character, so that ToInitials can do a
		/// hash lookup per character instead of scanning every row. Example: rows {R0, "XY"} then
		/// {R1, "YZ"} give X→R0, Y→R0, Z→R1, because Y is already present when row 1 is reached.
		/// </summary>
		private static Dictionary<char, string> BuildCharInitialMap()
		{
			// Uses the default char comparer, so keys are matched by exact UTF-16 code unit, with
			// no case or width folding.
			Dictionary<char, string> dict = new Dictionary<char, string>();
			// Walks the rows in declaration order. This is what makes the earliest row the winner
			// for a duplicated character.
			for (int i = 0; i < PinyinTable.Length; i++)
			{
				// The reading that every character of this row maps to. It is stored as-is, so its
				// exact form (case, tone marks, length) is what ToInitials appends.
				string pinyin = PinyinTable[i][0];
				// The characters covered by this row. An empty string here simply adds no keys.
				string cn = PinyinTable[i][1];

				// Iterates UTF-16 code units, so a character outside the Basic Multilingual Plane
				// would be split into two separate surrogate keys.
				for (int j = 0; j < cn.Length; j++)
				{
					// Each code unit of the row becomes a candidate key.
					char unicode = cn[j];
					// The ContainsKey guard both enforces first-row-wins and avoids the
					// ArgumentException that Dictionary.Add throws on a duplicate key. It also
					// lets a character repeated inside the same row pass without error.
					if (!dict.ContainsKey(unicode))
					{
						// Maps the character to this row's reading. Many characters share one
						// reading string instance.
						dict.Add(unicode, pinyin);
					}
				}
			}
			// The finished map has one key per distinct character across all rows. An empty table
			// would produce an empty map, and ToInitials would then return its input unchanged.
			return dict;
		}

		#endregion

		#region 汉字转拼音

		/// <summary>
        ///根据拼音提取器，来获取汉字拼音
        /// </summary>
		internal static string ToInitials(string chinese)
		{
			// A null or empty input returns an empty string before the dictionary is touched. For
			// that reason the shared map is not built by such calls.
			if (string.IsNullOrEmpty(chinese))
				return string.Empty;

			// The first call from any thread may build the map here. Later calls only fetch the
			// cached reference.
			Dictionary<char, string> dict = GetCharInitialMap();
			// Collects output pieces. A matched character contributes its whole reading string, so
			// the result can be much longer than the input.
			StringBuilder builder = new StringBuilder();

			// Processes one UTF-16 code unit at a time, from left to right, keeping the original
			// order of mapped and unmapped characters.
			foreach (var c in chinese)
			{
				// Example: with X→R0 in the map, "aXb" becomes "a" + R0 + "b". Characters that are
				// absent (letters, digits, punctuation, or characters in no row) are copied
				// unchanged rather than dropped. Note that ContainsKey followed by the indexer
				// costs two hash lookups per match.
				if (dict.ContainsKey(c))
					builder.Append(dict[c]);
				else
					builder.Append(c);
			}
			// No separator is inserted between consecutive readings, so two adjacent matched
			// characters produce their readings run together.
			return builder.ToString();
		}

		/// <summary>
		/// Produces the same kind of output as ToInitials, but without the cached map. It first
		/// encodes each character with a code-page encoding and only looks it up in PinyinTable
		/// when the first encoded byte falls in a set window. For characters in that window, it
		/// gives the same reading as ToInitials, because both scan rows in order and take the first
		/// hit. Characters outside the window are copied as-is even if they appear in the table.
		/// </summary>
		internal static string ConvertGbkToInitials(string chinese)
		{
			// A null or empty input returns an empty string before any encoding lookup, so no
			// exception can come from the encoding name on such calls.
			if (string.IsNullOrEmpty(chinese))
				return string.Empty;

			// The encoding is looked up by the name returned from Core2.ResourceKeys.anjo() on
			// every call. Encoding.GetEncoding(string) throws ArgumentException for a name that
			// the runtime does not recognize, so an unavailable encoding makes this method throw
			// rather than fall back.
			Encoding encoding = Encoding.GetEncoding(Core2.ResourceKeys.anjo());
			// Guards against a null encoding by throwing an ArgumentException. Its message comes
			// from Core2.ResourceKeys.anjp().
			if (encoding == null)
			{
				// The exception is raised before any output is built, so callers get either a
				// complete string or an exception, never a partial result.
				throw new ArgumentException(Core2.ResourceKeys.anjp());
			}

			// Accumulates the result in input order. Every input character contributes either
			// itself or one whole reading string.
			StringBuilder builder = new StringBuilder();
			// Holds the adjusted lead byte of the current character. It is recomputed for each
			// multibyte character and unused for single-byte ones.
			int unicode = 0;
			// Copies the input into an array so that each character can be both encoded and
			// searched by index.
			char[] chars = chinese.ToCharArray();
			byte[] bytes = new byte[2];
			// Each character is encoded on its own, so the byte decisions below depend only on
			// that character, not on its neighbours.
			for (int i = 0; i < chars.Length; i++)
			{
				// Encodes one character as a one-character string. The returned array replaces the
				// buffer allocated above, and its length tells single-byte characters apart from
				// multibyte ones.
				bytes = encoding.GetBytes(chars[i].ToString());
				// Any character the encoding writes as a single byte is passed through untouched,
				// with no table search.
				if (bytes.Length == 1)
				{
					// Appends the original character rather than its encoded byte, so the output
					// stays a normal .NET string.
					builder.Append(chars[i]);
				}
				else
				{
					// Subtracts 160 from the first encoded byte to get a zero-based index.
					// Example: a lead byte of 176 gives 16 and 247 gives 87, which are both in
					// range, while 161 gives 1 and 250 gives 90, which are both out of range. Only
					// bytes[0] is looked at; the trailing byte plays no part in the decision.
					unicode = (bytes[0]) - 160;
					// The window is inclusive at both ends: lead bytes 176 through 247 go on to
					// the table search, and every other multibyte character is copied unchanged.
					if (unicode >= 16 && unicode <= 87)
					{
						// Records whether any row matched, so an unmatched character can still be
						// written out once after the search ends.
						bool contain = false;
						// Linear scan over every row on each character. The cost grows with the
						// table size times the input length, unlike the single dictionary lookup
						// in ToInitials.
						for (int j = 0; j < PinyinTable.Length; j++)
						{
							// String.IndexOf(char) is an ordinal search, so the character must
							// appear exactly in the row's character string. Position 0 counts as a
							// match here, unlike the test in GetFirstLetters.
							if (PinyinTable[j][1].IndexOf(chars[i]) > -1)
							{
								// Writes the matching row's reading in place of the character.
								builder.Append(PinyinTable[j][0]);
								// Set before breaking so that the fallback below does not also
								// append the original character.
								contain = true;
								// Stops at the first matching row, which gives the same
								// first-row-wins result as BuildCharInitialMap.
								break;
							}
						}
						// Reached when the lead byte was in the window but no row contains the
						// character.
						if (!contain)
						{
							// The unmatched character is kept, which matches the fallback
							// ToInitials uses for unknown characters.
							builder.Append(chars[i]);
						}
					}
					else
					{
						// Multibyte characters with a lead byte outside 176 to 247 are copied
						// directly, without searching the table.
						builder.Append(chars[i]);
					}
				}
			}
			// The returned string has the same number of pieces as the input has characters, each
			// piece being either the original character or a reading.
			return builder.ToString();
		}

		#endregion

		#region 获取简拼

		/// <summary>
		/// Reduces text to one uppercase letter per recognized character. Unlike the two converters
		/// above, it drops anything it cannot classify instead of copying it. Example: "ab3"
		/// followed by one grouped character yields "AB" plus that group's first character, and the
		/// digit '3' produces nothing.
		/// </summary>
		internal static string GetFirstLetters(string chinese)
		{
			// Null or empty input gives an empty string, and so does input with no ASCII letters
			// and no grouped characters.
			if (string.IsNullOrEmpty(chinese))
				return string.Empty;

			// Receives at most one character per input character, so the result is never longer
			// than the input.
			StringBuilder builder = new StringBuilder();

			// Works per UTF-16 code unit, so each half of a surrogate pair is tested on its own
			// and neither half falls in the numeric range checked below.
			foreach (var c in chinese)
			{
				// Only the 52 ASCII letters take this branch. Accented or full-width Latin letters
				// fall through to the range test and are dropped unless they lie in it.
				if((c>='a' && c<='z')|| (c >= 'A' && c <= 'Z'))
                {
					// Char.ToUpper uses the current culture. For ASCII letters this gives the
					// expected uppercase letter in most cultures, though a Turkish culture maps
					// 'i' to a dotted capital.
					builder.Append(Char.ToUpper(c));
				}else if(c >= 19968 && c <= 40869)
                {
					// Only characters with code values from 19968 through 40869 inclusive are
					// looked up. Everything else that is not an ASCII letter, such as digits,
					// spaces and punctuation, is silently skipped.
					foreach (var str in InitialGroups)
					{
						// The test is greater than 0, not greater than -1, so the group's own
						// first character never counts as a match. Example: in a group "Kabc",
						// input 'b' is found at index 1 and yields 'K', while a character found in
						// no group adds nothing to the output.
						if (str.IndexOf(c)>0)
						{
							// Appends the group's leading character exactly as stored, with no
							// case change, so the group strings themselves decide the output case
							// for these characters.
							builder.Append(str[0]);
							// Stops at the first group containing the character, so a character
							// listed in more than one group takes the earlier group's letter.
							break;
						}
					}
                }
			}

			// The result can be shorter than the input, because unclassified characters and range
			// characters missing from every group are dropped.
			return builder.ToString();
		}

		#endregion
	}
}
