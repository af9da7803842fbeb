/*
 * Static text tables for the game's UI, tutorial, popups and share messages, one array per phrase.
 * Each array has six entries in the same order as cLST_COUNTRY (en, pt, br, es, fr, cn), so
 * position i of any table belongs to the language at position i of cLST_COUNTRY. A few phrases
 * also have a Vector2 table with one text scale per language, indexed the same way, so longer
 * wording can be drawn smaller. Adding or reordering a language means changing the same slot in
 * every array at once, or every later slot reads the wrong language.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so the tables are read through the class name and exist even if no
/// instance of this MonoBehaviour is in a scene.
/// </summary>
public class clLocStrings : MonoBehaviour
{
    /// <summary>
    /// Language codes whose positions define the index layout of every table below; pt and br are
    /// separate slots whose text differs in form of address, for example TOCA versus TOQUE and O
    /// TEU versus O SEU.
    /// </summary>
    public static string[] cLST_COUNTRY = new string[] { "en", "pt", "br", "es", "fr", "cn" };
    
    /// <summary>
    /// Opening tag in Unity rich-text color markup; text placed between this and HEX_COLOR_END is
    /// tinted on labels that render rich text.
    /// </summary>
    static string HEX_COLOR_PURPLE = "<color=#993366>";
    /// <summary>
    /// Closing tag for HEX_COLOR_PURPLE; both are private, so only code inside this class can wrap
    /// text with them.
    /// </summary>
    static string HEX_COLOR_END = "</color>";

    //Tutorial Strings
    public static string[] cLST_TUTORIAL_TAP_TO_PLAY = new string[] 
    {
        "TAP TO PLAY",
        "TOCA PARA JOGAR",
        "TOQUE PARA JOGAR",
        "",
        "TOUCHER POUR JOUER",
        "点击开始"
    };

    /// <summary>
    /// Acknowledge-button text for the tutorial; pt and br share the same entry, while fr keeps the
    /// space before the exclamation mark used in French typography.
    /// </summary>
    public static string[] cLST_TUTORIAL_GOT_IT = new string[] 
    {
        "Got it!",
        "OK!",
        "OK!",
        "",
        "OK !",
        "噢了！"
    };

    /// <summary>
    /// First of four tutorial fragments, followed by cLST_TUTORIAL_HOLD, cLST_TUTORIAL_TO and
    /// cLST_TUTORIAL_STOP, which together read as one instruction, so one language's sentence is
    /// spread over the same index in all four tables.
    /// </summary>
    public static string[] cLST_TUTORIAL_TOUCH_AND = new string[] 
    {
        "Touch and", 
        "Toca e", 
        "Toque e",
        "",
        "Toucher et",
        "触摸并"
    };

    /// <summary>
    /// Middle tutorial fragment; the pt and br entries are much longer than the other languages,
    /// which matters wherever the fragments are laid out side by side.
    /// </summary>
    public static string[] cLST_TUTORIAL_HOLD = new string[] 
    {
        "HOLD",
        "DEIXA FICAR O DEDO",
        "DEIXE FICAR O DEDO",
        "",
        "TENIR",
        "保持"
    };

    /// <summary>
    /// Connector word between the HOLD and STOP fragments.
    /// </summary>
    public static string[] cLST_TUTORIAL_TO = new string[] 
    {
        "to",
        "para",
        "pa",
        "",
        "pour",
        ""
    };

    /// <summary>
    /// Closing tutorial fragment; the cn entry carries the connecting sense itself, so fragment
    /// boundaries are not the same in every language.
    /// </summary>
    public static string[] cLST_TUTORIAL_STOP = new string[] 
    {
        "STOP",
        "PARAR",
        "PARAR",
        "",
        "S'ARRÊTER",
        "以停止"
    };

    // Sub - Shop   
    public static string[] cLST_SUB_SHOP_BTN_NO_ADS = new string[] 
    {
        "no\nads",
        "sem\nads",
        "sem\nads",
        "",
        "pas\npubs",
        "去除\n广告"
    };
    /// <summary>
    /// Per-language scale for the no-ads button label, indexed like the string tables; only the fr
    /// slot is smaller, 0.045 against 0.05, for its longer two-line pas/pubs label.
    /// </summary>
    public static Vector2[] cLST_SUB_SHOP_NO_ADS_TEXT_SCALE = new Vector2[]
    {
        new Vector2(0.05f, 0.05f), new Vector2(0.05f, 0.05f), new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f), new Vector2(0.045f, 0.045f), new Vector2(0.05f, 0.05f)   
    };

    // Sub-GameOver
    public static string[] cLST_SUB_GAME_OVER_TITLE = new string[]
    {
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "游戏结束"
    };

    /// <summary>
    /// Word shown for a free offer on the game-over screen; pt and br share the same spelling.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_FREE = new string[]
    {
        "free",
        "grátis",
        "grátis",
        "",
        "gratuit",
        "免费"
    };

    /// <summary>
    /// Share-button label on the game-over screen, paired with cLST_SUB_GAME_OVER_DESC_SHARE_SCALE
    /// at the same index.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_DESC_SHARE = new string[]
    {
        "SHARE",
        "PARTILHAR",
        "PARTILHAR",
        "",
        "PARTAGER",
        "分享"
    };
    /// <summary>
    /// en and cn stay at 0.1, while the pt, br, es and fr slots use 0.075, giving the longer
    /// PARTILHAR and PARTAGER less width.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_SHARE_SCALE = new Vector2[]
    {
        new Vector2(0.1f, 0.1f), new Vector2(0.075f, 0.075f), new Vector2(0.075f, 0.075f),
        new Vector2(0.075f, 0.075f), new Vector2(0.075f, 0.075f), new Vector2(0.1f, 0.1f),
    };

    /// <summary>
    /// Only the fr entry contains a line break, so it renders on two lines where the others stay on
    /// one.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_DESC_NEW_BEST = new string[]
    {
        "NEW BEST",
        "NOVO RECORDE",
        "NOVO MELHOR",
        "",
        "NOUVEAU\nMEILLEUR",
        "新的纪录"
    };

    /// <summary>
    /// pt, br and es scale x to 0.043 but y to 0.06, narrowing the longer wording while keeping its
    /// height; fr, whose text wraps onto two lines, shrinks both axes to 0.043; en and cn keep
    /// 0.06666666 on both.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_NEW_BEST_SCALE = new Vector2[]
    {
        new Vector2(0.06666666f, 0.06666666f), new Vector2(0.043f, 0.06f), new Vector2(0.043f, 0.06f), 
        new Vector2(0.043f, 0.06f), new Vector2(0.043f, 0.043f), new Vector2(0.06666666f, 0.06666666f),
    };

    /// <summary>
    /// pt and br use a full possessive phrase, O TEU / O SEU MELHOR, much longer than the en label.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_DESC_BEST = new string[]
    {
        "BEST",
        "O TEU MELHOR",
        "O SEU MELHOR",
        "",
        "MEILLEUR",
        "最佳战绩"
    };

    /// <summary>
    /// en, fr and cn keep 0.06, while the pt, br and es slots drop to 0.05 for the longer
    /// possessive wording.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_BEST_SCALE = new Vector2[]
    {
        new Vector2(0.06f, 0.06f), new Vector2(0.05f, 0.05f), new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f), new Vector2(0.06f, 0.06f), new Vector2(0.06f, 0.06f),
    };

    /// <summary>
    /// Only fr splits the phrase over two lines with a line break.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_TAP_TO_RESTART = new string[]
    {
        "TAP TO RESTART",
        "TOCA PARA RECOMEÇAR",
        "TOQUE PARA RECOMEÇAR",
        "",
        "TOUCHER POUR\nRECOMMENCER",
        "点击重玩"
    };

    // Sub-Main
    public static string[] cLST_SUB_MAIN_TAP_TO_PLAY = new string[]
    {
        "TAP TO PLAY",
        "TOCA PARA JOGAR",
        "TOQUE PARA JOGAR",
        "",
        "TOUCHER POUR JOUER",
        "点击开始"
    };

    // Share
    public static string[] cLST_SHARE_OMG_I_JUST_SCORED = new string[]
    {
        "I scored",
        "OMG! Consegui",
        "OMG! Consegui",
        "",
        "OMG ! J\'ai fait",
        "棒呆了！我刚在#Spiral Tower上得了"
    };

    /// <summary>
    /// Closing fragment of the share message, read with cLST_SHARE_OMG_I_JUST_SCORED at the same
    /// index; in the cn column the opening fragment already holds the hashtag, so this entry is
    /// only the points unit and closing mark.
    /// </summary>
    public static string[] cLST_SHARE_GAME = new string[]
    {
        "in #MoonRescue !",
        "pontos no #GrandPrix1966 !",
        "pontos no #GrandPrix1966 !",
        "puntos no #GrandPrix1966 !",
        "points à #GrandPrix1966 !",
        "分！"
    };

    /// <summary>
    /// Final sentence of the share message; pt and br differ in wording here, not just in form of
    /// address.
    /// </summary>
    public static string[] cLST_SHARE_CAN_YOU_BEAT_MY_SCORE = new string[]
    {
        "Can you do better?",
        "Consegues bater o meu recorde?",
        "Você consegue fazer mais pontos?",
        "",
        "Peux-tu me battre ?",
        "你能打破我的纪录吗？"
    };

    // Popup
    public static string[] cLST_POPUP_BTN_OK = new string[]
    {
        "OK",
        "OK",
        "OK",
        "OK",
        "OK",
        "OK"
    };

    /// <summary>
    /// Popup title text; it matches cLST_POPUP_MSG_PLEASE_WAIT in every language except en, where
    /// the message version adds an ellipsis, so title and body are kept as separate tables.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_PLEASE_WAIT = new string[]
    {
        "please wait",
        "espera por favor",
        "espere por favor",
        "",
        "patientez",
        "请稍候"
    };

    /// <summary>
    /// Every language splits the message over two lines with a line break.
    /// </summary>
    public static string[] cLST_POPUP_MSG_CONNECTING_TO_THE_STORE = new string[]
    {
        "connecting to\nthe store...",
        "ligando-se\nà loja...",
        "ligando-se \nà loja...",
        "",
        "connection\nau magasin...",
        "连接至\n商店中..."
    };

    /// <summary>
    /// Body text for the waiting popup, distinct from the title table at
    /// cLST_POPUP_TITLE_PLEASE_WAIT.
    /// </summary>
    public static string[] cLST_POPUP_MSG_PLEASE_WAIT = new string[]
    {
        "please wait...",
        "espera por favor",
        "espere por favor",
        "",
        "patientez",
        "请稍候"
    };

    /// <summary>
    /// pt and br omit the exclamation mark that en, fr and cn include.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_CONGRATULATIONS = new string[]
    {
        "Congratulations!",
        "Parabéns",
        "Parabéns",
        "",
        "Félicitation !",
        "祝贺！"
    };

    /// <summary>
    /// Lead-in text for a reward message; the amount received is not part of any entry.
    /// </summary>
    public static string[] cLST_POPUP_MSG_YOU_EARNED = new string[]
    {
        "you got",
        "recebeste",
        "recebeu",
        "",
        "vous avez gagné",
        "你得到"
    };

    /// <summary>
    /// pt, br and fr wrap onto two lines; en and cn stay on one.
    /// </summary>
    public static string[] cLST_POPUP_MSG_NEW_CUBE_UNLOCKED = new string[]
    {
        "New Cube Unlocked!",
        "Novo Cubo\nDesbloqueado!",
        "Novo Cubo\nDesbloqueado!",
        "",
        "Débloqué un\nNouveau Cube !",
        "新的方块已解锁！"
    };

    /// <summary>
    /// Failure message for sharing; the fr entry keeps the space before the exclamation mark.
    /// </summary>
    public static string[] cLST_POPUP_MSG_FAILED_TO_SHARE = new string[]
    {
        "Failed to Share!",
        "Partilha falhada!",
        "Partilha falhada!",
        "",
        "Echec du partage !",
        "分享失败！"
    };
    
    /// <summary>
    /// Success message for sharing, the counterpart of cLST_POPUP_MSG_FAILED_TO_SHARE.
    /// </summary>
    public static string[] cLST_POPUP_MSG_SCORE_SHARED = new string[]
    {
        "Score shared!",
        "Pontuação partilhada!",
        "Pontuação partilhada!",
        "",
        "Score partagé !",
        "分数已分享！"
    };

    /// <summary>
    /// Label for free orbs; the pt and br entries are identical.
    /// </summary>
    public static string[] cLST_POPUP_MSG_FREE_ORBS = new string[]
    {
        "Free orbs",
        "Esferas grátis",
        "Esferas grátis",
        "",
        "Orbes gratuits",
        "免费球球"
    };

    /// <summary>
    /// Same text in all six slots.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_OOPS = new string[]
    {
        "oops!",
        "oops!",
        "oops!",
        "oops!",
        "oops!",
        "oops!"
    };

    /// <summary>
    /// pt, br and fr split into three lines, while en and cn use two.
    /// </summary>
    public static string[] cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER = new string[]
    {
        "please try\nagain later...",
        "por favor\ntenta mais\ntarde...",
        "por favor\ntente mais\ntarde...",
        "",
        "merci de\nréessayer\nplus tard...",
        "一会儿再\n试试吧..."
    };

    /// <summary>
    /// Popup title for errors; pt and br share the same word.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_ERROR = new string[]
    {
        "error",
        "erro",
        "erro",
        "",
        "erreur",
        "错误"
    };

    /// <summary>
    /// en and fr wrap over two lines; pt, br and cn stay on one.
    /// </summary>
    public static string[] cLST_POPUP_MSG_TRANSACTION_FAILED = new string[]
    {
        "transaction\nfailed!",
        "a compra falhou!",
        "a compra falhou!",
        "",
        "transaction\néchouée !",
        "交易失败！"
    };

    /// <summary>
    /// Popup title for alerts.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_ALERT = new string[]
    { 
        "alert",
        "alerta",
        "alerta",
        "",
        "alerte",
        "警告"
    };

    /// <summary>
    /// Message for restored transactions; all but cn wrap with a line break.
    /// </summary>
    public static string[] cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED = new string[]
    { 
        "transactions \nrestored!",
        "as compras foram\nrecuperadas!",
        "as compras foram\nrecuperadas!",
        "",
        "transaction\nrestaurée !",
        "交易已恢复"
    };

}
