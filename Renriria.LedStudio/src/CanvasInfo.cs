/*
 * Keeps one canvas's on-screen rectangle and its ordered list of programs, plus a plain record of
 * a canvas's id, title and web position. Programs get ids one past the largest in the list, and at
 * most one GlobalProgram is allowed. List position is the play order, which MoveUpProgram and
 * MoveDownProgram change by swapping neighbours. GetSafeRectForWindow reads a program's window
 * count to stagger new windows. Lookups by id or index throw a plain Exception when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class GlobalCanvasInfos
    {
        // globalcanvasweb:cavnas_id  xml配置文件多了 x,y 表示canvas在web界面上的左上角坐标
        public int Id;
        public String Title;

        public int x;
        public int y;
        public int Width;
        public int Height;
    }



    public class CanvasInfo
    {

        public int Id; // 唯一ID

        public String Title;

        // 绝对坐标
        // 画布的坐标和长，就是显示的位置和长宽。
        public int X;
        public int Y;
        public int Width;
        public int Height;

        // 所有节目
        public List<ProgramInfo> Programs = new List<ProgramInfo>();

        public void SetRect(Rectangle rect)
        {
            SetRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void SetRect(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public bool HasGlobalProgram()
        {
            // Matches by runtime type, so a GlobalProgram anywhere in the list counts.
            return null != Programs.Find( x => x is GlobalProgram );
        }

        public GlobalProgram AddGlobalProgram(String title)
        {
            // Checked first so the list holds at most one GlobalProgram; the new one is appended
            // at the end like normal programs.
            if(HasGlobalProgram())
            {
                throw new Exception("Cannot have multiple global programs");
            }
            GlobalProgram program = GlobalProgram.Create();
            program.Id = GetNextAvailableId();
            program.Title = title;
            Programs.Add(program);
            return program;
        }

        public NormalProgram AddNormalProgram(String title)
        {
            NormalProgram program = NormalProgram.Create();
            program.Id = GetNextAvailableId();
            program.Title = title;
            Programs.Add( program );
            return program;
        }

        public void RemoveProgram(int id)
        {
            ProgramInfo program = Programs.Find( x => x.Id == id ); 
            if(program == null)
            {
                throw new Exception("Cannot find program: " + id);
            }

            Programs.Remove(program);
        }

        // 大的在后面显示，小的在前面显示
        public void MoveUpProgram(int id)
        {
            ProgramInfo program = Programs.Find(x => x.Id == id);
            if (program == null)
            {
                throw new Exception("Cannot find program: " + id);
            }

            // IndexOf cannot return -1 here because the program was just found in the same list;
            // at index 0 nothing moves.
            int index = Programs.IndexOf(program);
            if(index > 0 )
            {
                int otherIndex = index - 1;
                var temp = Programs[otherIndex];
                Programs[index] = temp;
                Programs[otherIndex] = program;
            }
        }

        // 大的在后面显示，小的在前面显示
        public void MoveDownProgram(int id)
        {
            ProgramInfo program = Programs.Find(x => x.Id == id);
            if (program == null)
            {
                throw new Exception("Cannot find program: " + id);
            }

            int index = Programs.IndexOf(program);
            // The last program stays in place; any other trades slots with its successor.
            if (index < Programs.Count-1)
            {
                int otherIndex = index + 1;
                var temp = Programs[otherIndex];
                Programs[index] = temp;
                Programs[otherIndex] = program;
            }
        }


        public int GetProgramCount()
        {
            return Programs.Count;
        }

        public ProgramInfo GetProgramByIndex(int index)
        {
            // Valid indexes run from 0 to Count - 1; anything else throws, including every index
            // on an empty list.
            if (index < 0 || index >= Programs.Count)
            {
                throw new Exception("Index is out of range");
            }

            return Programs[index];
        }

        public ProgramInfo GetProgramById(int id)
        {
            ProgramInfo page = Programs.Find(x => x.Id == id);
            if (page == null)
            {
                throw new Exception("Cannot find program program: " + id);
            }

            return page;
        }

        private int GetNextAvailableId()
        {
            // Ids are one past the current maximum: ids {1, 4} give 5 and an empty list gives 1.
            // Gaps are not refilled, though removing the highest id lets it be handed out again.
            int maxId = 0;
            foreach(var page in Programs)
            {
                if( maxId < page.Id )
                {
                    maxId = page.Id;
                }
            }

            return maxId + 1;
        }

        // windowIndex 窗口的顺序。显示的过程中为了尽量少的重合，把窗口放到显示屏的右下角
        public Rectangle GetSafeRectForWindow(int programId)
        {
            // Each rectangle is half the canvas, stepped diagonally by a fifth of that half per
            // existing window, wrapping every five. For a 200x100 canvas whose program already has
            // 7 windows: the halves are 100 and 50, 7 % 5 = 2, so x = 20 * 2 = 40 and y = 10 * 2 =
            // 20, giving (40, 20, 100, 50). Integer division happens before the multiply.
            int halfWidth = Width / 2;
            int halfHeight = Height / 2;

            ProgramInfo program = GetProgramById(programId);
            int count = program.GetWindowCount();
            int maxCount = 5;

            int divid = count % maxCount;
            int x = halfWidth / maxCount * divid;
            int y = halfHeight / maxCount * divid;

            return new Rectangle(x, y, halfWidth, halfHeight);
        }
        public bool CheckWindowRect(int x, int y, int width, int height)
        {
            return CheckWindowRect(new System.Drawing.Rectangle(x, y, width, height));
        }
        public bool CheckWindowRect(System.Drawing.Rectangle rect)
        {
            // Only negative sizes are refused; a zero width or height and any position, even one
            // outside the canvas, pass.
            if (rect.Width < 0)
            {
                return false;
            }

            if (rect.Height < 0)
            {
                return false;
            }

            return true;
        }

        public bool IsEmpty()
        {
            return GetProgramCount() == 0;
        }
    }
}
