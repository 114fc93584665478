/*
 * Named char constants for ISCII codes, held as chars from U+00A1 to U+00EA, with FIRST_ and LAST_
 * aliases marking the ends of each class. The classes follow one another without gaps: dot marks,
 * vowels, consonants, vowel signs, then halant, nukta and viram. A code can therefore be
 * classified by comparing it with the two bounds of its class.
 */
namespace Com.Pelrerio.Gist.Converters
{
    public class ISCII
    {
        public ISCII() { }

        /// <summary>
        /// Both space constants lie below FIRST_ISCII, so a range check from FIRST_ISCII to
        /// LAST_ISCII leaves them out.
        /// </summary>
        public const char ISC_VAR_SP = '\u001f';
        public const char ISC_DOT_SP = '\u001e';
        public const char FIRST_ISCII = '¡';
        public const char ISC_chandra = '¡';
        public const char ISC_FIRST_DOT = ISC_chandra;
        public const char ISC_anuswar = '¢';
        public const char ISC_visargh = '£';

        public const char ISC_LAST_DOT = ISC_visargh;
        public const char ISC_aa = '¤';
        public const char ISC_FIRST_VOWEL = ISC_aa;
        public const char ISC_Aa = '¥';
        public const char ISC_ee = '¦';
        public const char ISC_Ee = '§';
        public const char ISC_uu = '¨';
        public const char ISC_Uu = '©';
        public const char ISC_ri = 'ª';
        public const char ISC_ay = '«';
        public const char ISC_aye = '¬';
        /// <summary>
        /// Written as an escape because U+00AD is the soft hyphen, which usually does not show in
        /// source; it sits between ISC_aye and ISC_at like its neighbours.
        /// </summary>
        public const char ISC_Aye = '\u00ad';
        public const char ISC_at = '®';
        public const char ISC_ow = '¯';
        public const char ISC_owe = '°';
        public const char ISC_Owe = '±';
        public const char ISC_of = '²';
        public const char ISC_LAST_VOWEL = ISC_of;
        public const char ISC_ka = '³';
        public const char ISC_FIRST_CONS = ISC_ka;
        public const char ISC_kha = '´';
        public const char ISC_ga = 'µ';
        public const char ISC_gha = '¶';
        public const char ISC_dna = '·';
        public const char ISC_cha = '¸';
        public const char ISC_Cha = '¹';
        public const char ISC_ja = 'º';
        public const char ISC_jha = '»';
        public const char ISC_jna = '¼';
        public const char ISC_Ta = '½';
        public const char ISC_Tha = '¾';
        public const char ISC_Da = '¿';
        public const char ISC_Dha = 'À';
        public const char ISC_Na = 'Á';
        public const char ISC_ta = 'Â';
        public const char ISC_tha = 'Ã';
        public const char ISC_da = 'Ä';
        public const char ISC_dha = 'Å';
        public const char ISC_na = 'Æ';
        public const char ISC_NA = 'Ç';
        public const char ISC_pa = 'È';
        public const char ISC_pha = 'É';
        public const char ISC_ba = 'Ê';
        public const char ISC_bha = 'Ë';
        public const char ISC_ma = 'Ì';
        public const char ISC_ya = 'Í';
        public const char ISC_Ya = 'Î';
        public const char ISC_ra = 'Ï';
        public const char ISC_Ra = 'Ð';
        public const char ISC_la = 'Ñ';
        public const char ISC_La = 'Ò';
        public const char ISC_LA = 'Ó';
        public const char ISC_va = 'Ô';
        public const char ISC_sha = 'Õ';
        public const char ISC_Sha = 'Ö';
        public const char ISC_sa = '×';
        public const char ISC_ha = 'Ø';
        /// <summary>
        /// ISC_INV follows ISC_ha and is the bound ISC_LAST_CONS, so a consonant range check also
        /// accepts it.
        /// </summary>
        public const char ISC_INV = 'Ù';
        public const char ISC_LAST_CONS = ISC_INV;
        public const char ISC_Aa_m = 'Ú';
        /// <summary>
        /// Vowel signs run from ISC_Aa_m to ISC_of_m, directly after ISC_INV; each one names a
        /// vowel from ISC_Aa to ISC_of, in the same order.
        /// </summary>
        public const char ISC_FIRST_MATRA = ISC_Aa_m;
        public const char ISC_ee_m = 'Û';
        public const char ISC_Ee_m = 'Ü';
        public const char ISC_uu_m = 'Ý';
        public const char ISC_Uu_m = 'Þ';
        public const char ISC_ri_m = 'ß';
        public const char ISC_ay_m = 'à';
        public const char ISC_aye_m = 'á';
        public const char ISC_Aye_m = 'â';
        public const char ISC_at_m = 'ã';
        public const char ISC_ow_m = 'ä';
        public const char ISC_owe_m = 'å';
        public const char ISC_Owe_m = 'æ';
        public const char ISC_of_m = 'ç';
        public const char ISC_LAST_MATRA = ISC_of_m;
        public const char ISC_halant = 'è';
        /// <summary>
        /// The range from FIRST_MATRA to LAST_MATRA_HALANT takes every vowel sign plus the halant
        /// that follows them.
        /// </summary>
        public const char ISC_LAST_MATRA_HALANT = ISC_halant;
        public const char ISC_nukta = 'é';
        public const char ISC_viram = 'ê';
        /// <summary>
        /// ISC_viram is the highest code here, so LAST_ISCII closes the range opened by
        /// FIRST_ISCII, which equals ISC_chandra.
        /// </summary>
        public const char LAST_ISCII = ISC_viram;

    }
}
