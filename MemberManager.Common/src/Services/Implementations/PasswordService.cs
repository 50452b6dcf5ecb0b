using System.Security.Cryptography;
using MemberManager.Common.Enums;

namespace MemberManager.Common.Services.Implementations
{
    public static class PasswordService
    {
        /// <summary>
        /// Has 25 characters, which the generator relies on when it maps values 62 to 86 onto this
        /// array.
        /// </summary>
        private static readonly char[] Punctuations = "!@#$%^&*()_-+=[{]};:>|./?"
           .ToCharArray();

        /// <summary>
        /// Returns a new array on each access, so callers cannot change the shared list. Matching
        /// against it ignores case.
        /// </summary>
        public static string[] LaughablyBadPasswords =>
            new[]
            {
                "Password1",
                "P@ssword",
                "P@ssw0rd",
                "Password1",
                "Passw0rd1",
                "Password123",
                "Password.123"
            };


        public static bool IsStrongPassword(string password)
        {
            if (string.IsNullOrWhiteSpace(password))
            {
                return false;
            }

            PasswordStrength passwordStrength = GetPasswordStrength(password);

            return passwordStrength is PasswordStrength.Strong or PasswordStrength.VeryStrong;
        }

        public static bool IsVeryStrongPassword(string password)
        {
            if (string.IsNullOrWhiteSpace(password))
            {
                return false;
            }

            PasswordStrength passwordStrength = GetPasswordStrength(password);

            return passwordStrength == PasswordStrength.VeryStrong;
        }

        public static PasswordStrength GetPasswordStrength(string password)
        {
            if (string.IsNullOrWhiteSpace(password))
            {
                return PasswordStrength.NonExistent;
            }

            // Leading and trailing spaces are dropped before scoring, so they never count towards
            // the length.
            password = password.Trim();

            //DO NOT USE WORDS "*password*"
            if (password.ToLower().StartsWith("password") || password.ToLower().Contains("password"))
            {
                return PasswordStrength.VeryWeak;
            }


            // Minimum length: 8 characters
            if (password.Length < 8)
            {
                return PasswordStrength.VeryWeak;
            }

            //DO NOT USE THESE PASSWORDS
            if (LaughablyBadPasswords.Any(badPassword =>
                    password.Equals(badPassword, StringComparison.OrdinalIgnoreCase)))
            {
                return PasswordStrength.VeryWeak;
            }


            int passwordPointValue = 0;

            // Always true at this point, because shorter passwords have already returned, so every
            // scored password starts with one point.
            if (password.Length >= 8)
            {
                passwordPointValue++;
            }

            if (password.Any(char.IsUpper))
            {
                passwordPointValue++;
            }

            if (password.Any(char.IsLower))
            {
                passwordPointValue++;
            }

            if (password.Any(char.IsDigit))
            {
                passwordPointValue++;
            }

            // Only characters in Punctuations count, so a space or other symbol adds no point.
            if (password.Any(character => Punctuations.Contains(character)))
            {
                passwordPointValue++;
            }

            // The score runs from 1 to 5. For example, "abcdefgh1" scores 3 (Weak), and adding an
            // uppercase letter makes it 4 (Strong).
            PasswordStrength strength = passwordPointValue switch
                                        {
                                            <= 1 => PasswordStrength.VeryWeak,
                                            >= 2 and <= 3 => PasswordStrength.Weak,
                                            4 => PasswordStrength.Strong,
                                            >= 5 => PasswordStrength.VeryStrong
                                        };

            return strength;
        }

        /// <summary>
        ///     Generates a random password.
        /// </summary>
        /// <param name="length">The length of the generated password. The length should be between 8 and 128 characters.</param>
        /// <param name="numberOfNonAlphanumericCharacters">
        ///     The minimum number of non-alphanumeric
        ///     characters that should be in the returned password.
        /// </param>
        /// <returns>
        ///     A random password of the specified length.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">length is less than 8 or greater than 128.</exception>
        /// <exception cref="ArgumentException">
        ///     numberOfNonAlphanumericCharacters is greater than the value passed into the length
        ///     parameter.
        /// </exception>
        public static string GeneratePassword(int length = 8, int numberOfNonAlphanumericCharacters = 1)
        {
            if (length is < 8 or > 128)
            {
                throw new ArgumentOutOfRangeException(nameof(length),
                    "The length of the password must be between 8 and 128 characters");
            }

            // Zero is allowed, and so is a value equal to the length.
            if (numberOfNonAlphanumericCharacters > length || numberOfNonAlphanumericCharacters < 0)
            {
                throw new ArgumentException(
                    "The number of non alphanumeric characters must be between 0 and the value passed in the length argument",
                    nameof(numberOfNonAlphanumericCharacters));
            }

            using RandomNumberGenerator crypto = RandomNumberGenerator.Create();
            char[]? returnPassword = null;
            PasswordStrength passwordStrength = PasswordStrength.NonExistent;

            // Keeps generating until the candidate scores at least Strong, so an unlucky draw
            // simply triggers another attempt. When at most one alphanumeric character remains,
            // Strong cannot be reached, so the first candidate is returned.
            while (returnPassword == null ||
                   (passwordStrength < PasswordStrength.Strong && numberOfNonAlphanumericCharacters < length - 1))
            {
                byte[] data = new byte[length];
                // Gen a random string of alphanumeric characters
                crypto.GetBytes(data);
                int passwordLength = 0;
                returnPassword = new char[length];

                for (int idx = 0; idx < length; idx++)
                {
                    // This maps into 10 digits, 26 uppercase, 26 lowercase and 25 punctuation
                    // marks. Because 256 is not a multiple of 87, values 0 to 81 come up slightly
                    // more often.
                    int rndChar = data[idx] % 87;
                    if (rndChar < 10)
                    {
                        returnPassword[idx] = (char)(48 + rndChar);
                    }
                    else if (rndChar < 36)
                    {
                        returnPassword[idx] = (char)(65 + (rndChar - 10));
                    }
                    else if (rndChar < 62)
                    {
                        returnPassword[idx] = (char)(97 + (rndChar - 36));
                    }
                    else
                    {
                        returnPassword[idx] = Punctuations[rndChar - 62];
                        // Despite its name, this counts the punctuation characters already drawn,
                        // so the loop below only adds the shortfall.
                        passwordLength++;
                    }
                }

                // Force min # of non alphanumeric characters to be inserted at random locations. We do not want to repeat the same character after the first replacement
                for (int cnt = 0; cnt < numberOfNonAlphanumericCharacters - passwordLength; cnt++)
                {
                    int nextIdx;
                    do
                    {
                        // Only letters or digits are replaced, so punctuation already placed is
                        // never overwritten. The count of punctuation therefore rises by one each
                        // pass.
                        nextIdx = RandomNumberGenerator.GetInt32(0, length);
                    } while (!char.IsLetterOrDigit(returnPassword[nextIdx]));

                    returnPassword[nextIdx] = Punctuations[RandomNumberGenerator.GetInt32(0, Punctuations.Length)];
                }

                passwordStrength = GetPasswordStrength(new string(returnPassword));
            }

            return new string(returnPassword!);
        }
    }
}
