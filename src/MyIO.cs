using System.IO;

/// <summary>
/// 文本文件读写
/// </summary>
public class MyIO
{
    /// <summary>
    /// A single static instance is created lazily. The getter has no locking.
    /// </summary>
    public static string Message;

    private static MyIO _ins = null; 
    public static MyIO ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new MyIO();
            }
            return _ins;
        }
    }

    /// <summary>
    /// 路径,行号 int获取文本里面某一行文字 null获取文本文件所有文字
    /// </summary>
    /// <param name="path"></param>
    /// <param name="lineIndex"></param>
    /// <returns></returns>
    public string this[string path, int lineIndex = -1]
    {
        get
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            FileInfo f_Path = new FileInfo(path);
            //文件不存在返回
            if (!Path.GetExtension(f_Path.FullName).Contains(".txt") || !f_Path.Exists)
            {
                return null;
            }

            if (lineIndex < 0)
            {
                return File.ReadAllText(f_Path.FullName);
            }
            else
            {
                string[] cell = File.ReadAllLines(f_Path.FullName);
                if (lineIndex < cell.Length)
                {
                    return cell[lineIndex];
                }
                return null;
            }
        }
        set
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            FileInfo f_Path = new FileInfo(path);
            // When the file already exists, the value is appended followed by a newline. When it
            // does not, the file is created with the value followed by a newline.
            if (!Path.GetExtension(f_Path.Name).Contains(".txt"))
            {
                return;
            }
            if (!f_Path.Directory.Exists)
            {
                // Any missing parent folders are created before writing.
                f_Path.Directory.Create();
            }
            if (File.Exists(f_Path.FullName))
            {
                var sw = f_Path.AppendText();
                sw.WriteLine(value);
                sw.Close(); sw.Dispose();
            }
            else
            {
                File.WriteAllText(f_Path.FullName, value + System.Environment.NewLine);
            }
        }
    }
	/// <summary>
	/// For /r \n line splite
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	public string[] GetFileAllLine(string path)
	{
		FileInfo f_Path = new FileInfo(path);
		if (!f_Path.Directory.Exists)
		{
			f_Path.Directory.Create();
		}

		if (!f_Path.Exists)
		{
			// A missing file is created empty, so the result is an empty array rather than an
			// exception.
			f_Path.Create().Close();
		}

		//文件存在
		return File.ReadAllLines(f_Path.FullName);
		
	}
}
