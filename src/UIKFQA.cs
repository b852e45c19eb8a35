/// <summary>The cross-server quiz screen, as the server messages reach it.</summary>
public class UIKFQA
{
    public static MSGS2C_MSERVERANSWER_QUESTION question;
    public static MSGS2C_MSERVERANSWER_SUPPORT supportRate;
    public static bool bRefreshQuestion = false;
    public static bool bRefreshSupport = false;
    public static bool AnswerSelectSuccess = false;
    public static bool RefreshGoldCount = false;

    /// <summary>A new question: its support rates and the answer taken are those of the last one no more.</summary>
    public static void S2C_QuestionGet(MSGS2C_MSERVERANSWER_QUESTION data)
    {
        question = data;
        supportRate = null;
        AnswerSelectSuccess = false;
        bRefreshQuestion = true;
    }

    public static void S2C_AnswerSupportRate(MSGS2C_MSERVERANSWER_SUPPORT data)
    {
        supportRate = data;
        bRefreshSupport = true;
    }
}
